/*
 * A simpler traffic car that drives forward at 10 units per second, removes traffic it runs into,
 * and plays a collision animation when the player hits it.
 */
using UnityEngine;

public class TrafficCarsMovement1 : MonoBehaviour {
	public GameObject chasis;
	

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	transform.Translate(Vector3.forward * Time.deltaTime *10);
	
	
	}
	
	public void OnCollisionEnter (Collision col)
	//traffic car collision
	{
	
	if(col.gameObject.tag=="TrafficCars"){
				Destroy(col.gameObject);
			}
	
	if(col.gameObject.tag=="Player"){
			chasis.GetComponent<Animation>().Play("TrafficCollision");
			}
	}

}
