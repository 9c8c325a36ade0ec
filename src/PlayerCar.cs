using UnityEngine;

/// <summary>
/// Holds the car's chassis and interior objects together with their cameras.
/// </summary>
public class PlayerCar : MonoBehaviour {
	//player car indicator scripts which switches the state of player car 
	public GameObject chasis;
	public GameObject chasisCamera;
	public GameObject interior;
	public GameObject interiorCamera;
}
