/*
 * Moves the player's car down the road each frame and handles its feedback. Tilting the device
 * forward or back sets race or brake, which raise or cut speed per frame. Speed becomes forward
 * travel while the game is neither paused nor over, and sideways tilt steers and leans the car,
 * wheel and chassis. Strong tilt above half of maxspeed starts skid sound and trails, and
 * collisions with traffic take health from General.carhealth.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour {
	//player controler script
	public AudioSource coinsound;
	public AudioSource carImpact;
	public AudioSource engineSound;
	public AudioSource brakes;
	public AudioSource skidSound;
	public GameObject steeringWheel;
	public GameObject chasis;
	public GameObject car;
	public GameObject leftSkidMark;
	public GameObject rightSkidMark;
	public GameObject brakeLights;
	
	public float maxspeed;
	public float minspeed;
	public float speed;
	
	private bool race;
	private bool brake;
	
	private bool right;
	private bool left;
	
	void Start ()
	//game play starting speed
	{

		// Starting speed; Update moves the car this many units per frame.
		speed=0.3f;
	}
	
	void Update ()
	{
		//phone accelerometer controls for acceleration
		
		if(Input.acceleration.z > 0.05)
		        {
		 // The brake is released first so the lights and brake sound stop when the player tilts
		 // forward to race.
		 if(brake){
		 	OnBrakeRelease();
		 }
		 race=true;
		 brake=false;  
		OnRacePress();
		        }
		
		// Between -0.05 and 0.05 neither branch runs, so the last race or brake state carries on.
		if(Input.acceleration.z < -0.05)
		        {
		 race=false;
		 brake=true;  
		OnBrakePress();
		        }
		//keyboard input for moving player car left and right
		
		if(Input.GetKey(KeyCode.D))
			{
				 right = true;
				
			}
		else
		{
			right=false;
			
		}
		
		
		if(Input.GetKey(KeyCode.A))
			{
				 left = true;
				
			}
		
		
		else
		{
			left=false;
			
		}
		
		if(right){
				transform.Translate(Vector3.right  *  Time.deltaTime * 5);
			}
			if(left){
				transform.Translate(Vector3.left  *  Time.deltaTime * 5);
			}
		
		
		   // Speed changes per frame: +0.004 while racing, up to one step past maxspeed, otherwise
		   // -0.002 while above minspeed. Braking also clears race, so the car loses 0.052 per
		   // frame; for example, going from 1.0 to a minspeed of 0.3 takes 14 frames.
		   if(race==true){
		   	if(speed<maxspeed){
				speed=speed + 0.004f;
			}
		   	
			}
			else if(speed>minspeed){
		   	speed=speed - 0.002f;
			}
		
		if(brake ==true && speed>minspeed){
		   	speed=speed - 0.05f;
			}
		
		
		if(!General.pausegame && !General.gameover ){
		
		
		transform.Translate(0,0  ,speed);
		// A tilt of x moves the car 20*x units per second sideways. At x = 0.5 the wheel turns -15
		// degrees and the car yaws and rolls 7.5 degrees.
		transform.Translate(Input.acceleration.x * Time.deltaTime * 20, 0,0);
		
		steeringWheel.transform.localEulerAngles=new Vector3(9,0,-Input.acceleration.x * 30);
		car.transform.localEulerAngles=new Vector3(0,Input.acceleration.x * 15,Input.acceleration.x * 15);
		chasis.transform.localEulerAngles=new Vector3(chasis.transform.localEulerAngles.x,chasis.transform.localEulerAngles.y,Input.acceleration.x * 5);

		}

		
		
		
		// Skid effects are only updated above half of maxspeed, and they need a sideways tilt past
		// ±0.4.
		if(speed>maxspeed/2){
		if(Input.acceleration.x > 0.4f || Input.acceleration.x < -0.4){
				 if(!skidSound.isPlaying){
				 	skidSound.Play();
				 	}
				leftSkidMark.GetComponent<TrailRenderer>().enabled=true;
				rightSkidMark.GetComponent<TrailRenderer>().enabled=true;

		}
		else{

				skidSound.Stop();
				leftSkidMark.GetComponent<TrailRenderer>().enabled=false;
				rightSkidMark.GetComponent<TrailRenderer>().enabled=false;
		}
		}
	}


//sounds functions
	public void OnRacePress()
	{
	race=true;
		chasis.GetComponent<Animation>().Play("chasisAnimation");

		engineSound.pitch=1.5f;
	}
	public void OnRaceRelease()
	{
	race=false;
		chasis.GetComponent<Animation>().Play("ChasisAnimationBack");
		engineSound.pitch=1;
	}
	public void OnBrakePress()
	{

		brake=true;
		chasis.GetComponent<Animation>().Play("ChasisDown");
		// Update calls this every frame while the device is tilted back, so the isPlaying guard
		// keeps the brake clip from restarting each frame.
		if(!brakes.isPlaying){
			 brakes.Play();
		}
		brakeLights.SetActive(true);
	}
	public void OnBrakeRelease()
	{
		brake=false;
		chasis.GetComponent<Animation>().Play("ChasisDownReverse");
		brakes.Stop();
		brakeLights.SetActive(false);
	}	
	public void OnCollisionEnter (Collision col)
	{
	//health function
	if(col.gameObject.tag=="TrafficCars"){
				// Both traffic tags cost one health and remove the other car.
				Destroy(col.gameObject);
				carImpact.Play();
				General.carhealth=General.carhealth-1;
			}
	if(col.gameObject.tag=="SpecialTraffic"){
				carImpact.Play();
				Destroy(col.gameObject);
				General.carhealth=General.carhealth-1;
			}
		
	}

	public void OnTriggerEnter (Collider col)
	//health function
	{
	// A coin only plays its sound here; this method adds no health.
	if(col.gameObject.tag=="HealthCoin"){
		coinsound.Play();

	}	
	}
}
