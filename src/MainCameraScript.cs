/*
 * Follows the first active car in the else-if chain, keeping this camera 17 units behind it on z
 * while x and y stay put.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour {

	public GameObject car1, car2, car3, car4, car5;
	public float zValue;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (car1.activeInHierarchy)
		{
			zValue = car1.transform.position.z;
		}
		else if (car2.activeInHierarchy)
		{
			zValue = car2.transform.position.z;
		}
		else if (car3.activeInHierarchy)
		{
			zValue = car3.transform.position.z;
		}
		else if (car4.activeInHierarchy)
		{
			zValue = car4.transform.position.z;
		}
		else if (car5.activeInHierarchy)
		{
			zValue = car5.transform.position.z;
		}

		// If no car is active, zValue keeps its last value and the camera holds position.
		transform.position = new Vector3(transform.position.x, transform.position.y, zValue -17);

	}
}
