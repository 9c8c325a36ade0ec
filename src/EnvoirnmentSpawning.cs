/*
 * Each CenterCollider trigger spawns an environment segment 500 units further along z. One second
 * after an EndCollider trigger, the old current segment is destroyed and the newest becomes
 * current.
 */
using UnityEngine;

public class EnvoirnmentSpawning : MonoBehaviour 
{
	public GameObject envoirnment;
	private float positiontospawn;

	public GameObject next;
	public GameObject current;
	public GameObject previous;

	private bool endcollider;

	private float timer = 1f;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(endcollider)
		{
			if(timer>=0f)
			{
				timer-=Time.deltaTime;
			}

			// When the countdown reaches zero, the timer resets to one second for the next
			// EndCollider.
			if(timer<=0f)
			{
				timer=1f;
				endcollider=false;
				previous=current;
				current=next;
				Destroy(previous);
			}
		}
	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="CenterCollider")
		{
			
			positiontospawn+=500f;
			
			next= Instantiate(envoirnment,new Vector3(0,0,positiontospawn),Quaternion.identity) as GameObject;
		}

		if(col.gameObject.tag=="EndCollider")
		{
			endcollider=true;
		}
	}
}
