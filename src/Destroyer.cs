/*
 * Follows the active car 30 units behind it along z, with x and y pinned to zero, and destroys
 * traffic cars that collide with it.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour 
{
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// The last active car in order car1 to car5 decides the position. For example, car3 at z
		// 100 puts this object at z 70.
		if(car1.activeInHierarchy)
		{
			transform.position=new Vector3(0,0,car1.transform.position.z-30f);
		}

		if(car2.activeInHierarchy)
		{
			transform.position=new Vector3(0,0,car2.transform.position.z-30f);	
		}

		if(car3.activeInHierarchy)
		{
			transform.position=new Vector3(0,0,car3.transform.position.z-30f);	
		}

		if(car4.activeInHierarchy)
		{
			transform.position=new Vector3(0,0,car4.transform.position.z-30f);
		}

		if(car5.activeInHierarchy)
		{
			transform.position=new Vector3(0,0,car5.transform.position.z-30f);
		}







	}

	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="TrafficCars")
		{

			Destroy( col.gameObject);
		
		}
	}
}
