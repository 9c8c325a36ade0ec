using UnityEngine;

public class HealthPickupRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 5 degrees per frame, so the speed depends on the frame rate.
		transform.Rotate(0, 0, 5);
	}
}
