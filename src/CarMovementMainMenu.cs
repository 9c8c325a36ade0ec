using UnityEngine;

public class CarMovementMainMenu : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns 2 degrees about Y every frame, so spin speed follows frame rate.
		transform.Rotate (0, 2, 0);
	
	}
}
