/*
 * Spawns one instance of the cars prefab on Awake, names it Car, clears its tag and moves it onto
 * the position and rotation of the StartPosition object.
 */
using UnityEngine;

public class CarCreate : MonoBehaviour {

	public GameObject cars;
	
	GameObject currentCar;
	
	void Awake()
	{
		currentCar = (GameObject)Instantiate(cars, new Vector3(1,1,1), Quaternion.Euler(0,0,0));
		currentCar.name = "Car";
		currentCar.tag ="Untagged";
		GameObject thisStartPos = GameObject.Find("StartPosition");
		currentCar.transform.position = thisStartPos.transform.position;
		currentCar.transform.rotation = thisStartPos.transform.rotation;
	
	
	}

}
