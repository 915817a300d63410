using UnityEngine;

public class SqManagerController : MonoBehaviour {
	public int GameRows = 5;
	public int GameCols = 5;
	public Vector2 Offset;
	public GameObject prefabSquareEnemy;
	public Vector3 TopRightGenStart;


	// Use this for initialization
	void Start () {
		for (int i = 0; i < GameRows; i++) {
				for (int j = 0; j < GameCols; j++) {

					GameObject squareE = (GameObject)Instantiate(prefabSquareEnemy);
					squareE.transform.parent = this.transform;
					//The position with a setparent is super fucked up. Use local coords instead.
					squareE.transform.localPosition = TopRightGenStart + new Vector3(j*(squareE.transform.localScale.x + Offset.x),
					                                  -i*(squareE.transform.localScale.y+Offset.y), 0.0f);
			}
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
