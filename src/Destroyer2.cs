using UnityEngine;

/// <summary>
/// Never moves itself. It only removes TrafficCars that collide with it.
/// </summary>
public class Destroyer2 : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="TrafficCars")
		{
			
			Destroy( col.gameObject);
			
		}
	}
}
