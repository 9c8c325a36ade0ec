using UnityEngine;

public class HornBlow : MonoBehaviour {
	
	public GameObject hornblow;

	// Use this for initialization
	void Start () 
	{
		// The first object tagged "Horn" is shared by every trigger that has this script.
		hornblow=GameObject.FindGameObjectWithTag("Horn");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{ 
			hornblow.GetComponent <AudioSource>().Play();
		}
	}
}
