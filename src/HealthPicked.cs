using UnityEngine;
using DarkTonic.PoolBoss;

public class HealthPicked : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves the pickup 10 units per second along its own forward axis.
		transform.Translate(Vector3.forward * Time.deltaTime * 10);

	}

	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Nothing caps this, so health can go above 3.
			General.carhealth++;						
			Destroy(gameObject);
        }
	}
}
