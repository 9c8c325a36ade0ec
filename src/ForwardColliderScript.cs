using UnityEngine;

public class ForwardColliderScript : MonoBehaviour 
{
	public GameObject mainCarObject;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="TrafficCars")
		{
			// Every TrafficCars entry calls StartMovementProcess again and sets indicationTimer
			// back to 1.5.
			mainCarObject.GetComponent<TrafficCarsMovement>().StartMovementProcess();
			mainCarObject.GetComponent<TrafficCarsMovement>().indicationTimer=1.5f;
		}
	}
}
