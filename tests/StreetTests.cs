using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StreetTests {
	[Fact]
	public void CarsWrapAndCitizensWalkLeft(){
		Engine.Load(0);
		CarBehavior car = new GameObject("Car").AddComponent<CarBehavior>();
		car.transform.position = new Vector3(-59.85f, 2f, 0f);
		CitizenBahevior citizen = new GameObject("Citizen").AddComponent<CitizenBahevior>();
		citizen.transform.position = new Vector3(5f, 1f, 0f);
		Engine.Frame(1f / 60f);
		Assert.Equal(-59.95f, car.transform.position.x, 3);
		Assert.Equal(4.97f, citizen.transform.position.x, 3);
		Engine.Frame(1f / 60f);
		Assert.Equal(60f, car.transform.position.x);
		Assert.Equal(2f, car.transform.position.y);
		Assert.Equal(4.94f, citizen.transform.position.x, 3);
	}
}
