using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty level 0 with no keys held.
public abstract class LevelTest {
	protected LevelTest(){
		Engine.Load(0);
		Input.heldKeys.Clear();
	}

	protected static GameObject Make(string name, float x = 0f, float y = 0f){
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, 0f);
		return obj;
	}
}
