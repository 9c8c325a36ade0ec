/*
 * Keeps this trigger object on whichever of five car objects is active, and when a traffic car
 * enters it, shows a close-call label above that car's lane and updates two shared counters in
 * General.
 */
using UnityEngine;

public class CloseCakk : MonoBehaviour 
{
	public UILabel closeCallLabel;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	// Use this for initialization
	void Start () 
	{
		// The label stays hidden until the first close call enables it.
		closeCallLabel.enabled=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each check overwrites the last, so if several cars are active the last one in order car1
		// to car5 wins. For example, if car2 and car4 are active, car4's position is used. If none
		// are active, the object stays put.
		if(car1.activeInHierarchy)
		{
			transform.position=car1.transform.position;
		}

		if(car2.activeInHierarchy)
		{
			transform.position=car2.transform.position;
		}

		if(car3.activeInHierarchy)
		{
			transform.position=car3.transform.position;
		}

		if(car4.activeInHierarchy)
		{
			transform.position=car4.transform.position;
		}

		if(car5.activeInHierarchy)
		{
			transform.position=car5.transform.position;
		}
	}

	public void OnTriggerEnter( Collider col)
	{
		if(col.gameObject.tag=="TrafficCars")
		{
			// The lane is matched by exact x: -5.5, -2, 2 and 5.5 map to label x -300, -100, 100
			// and 300, rising from y 20 to y 80. Any other x keeps the tween's previous from and
			// to values.
			if(col.gameObject.transform.position.x==-5.5f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(-300f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(-300,80f,0f);
			}

			if(col.gameObject.transform.position.x==-2f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(-100f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(-100,80f,0f);
			}

			if(col.gameObject.transform.position.x==2f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(100f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(100,80f,0f);
			}

			if(col.gameObject.transform.position.x==5.5f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(300f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(300,80f,0f);
			}

			closeCallLabel.enabled=true;
			closeCallLabel.GetComponent<TweenPosition>().PlayForward();
			// Each close call takes 100 from nextCartoUnlock, so three close calls lower it by
			// 300.
			General.closeCalls++;
			General.nextCartoUnlock-=100;
		}

		// Handled exactly like TrafficCars.
		if(col.gameObject.tag=="SpecialTraffic")
		{
			if(col.gameObject.transform.position.x==-5.5f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(-300f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(-300,80f,0f);
			}

			if(col.gameObject.transform.position.x==-2f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(-100f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(-100,80f,0f);
			}
			
			if(col.gameObject.transform.position.x==2f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(100f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(100,80f,0f);
			}
			
			if(col.gameObject.transform.position.x==5.5f)
			{
				closeCallLabel.GetComponent<TweenPosition>().from=new Vector3(300f,20f,0f);
				closeCallLabel.GetComponent<TweenPosition>().to=new Vector3(300,80f,0f);
			}

			closeCallLabel.enabled=true;
			closeCallLabel.GetComponent<TweenPosition>().PlayForward();
			General.closeCalls++;
			General.nextCartoUnlock-=100;
		}
	}
}
