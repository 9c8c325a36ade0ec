/*
 * Drives a traffic car forward at speed units per second and moves it between four lanes at x =
 * -5.5, -2, 2 and 5.5. A countdown of 20 to 29 seconds calls StartMovementProcess, which picks an
 * adjacent target lane and raises showIndicator. Update then blinks the matching indicator for 5
 * seconds, plays a turn animation and slides the car across. Once x equals the target, the
 * blinking stops and both indicators are hidden.
 */
using UnityEngine;

public class TrafficCarsMovement : MonoBehaviour {
	public GameObject indicatorRight;
	public GameObject indicatiorLeft;
	public GameObject chasis;

	public float currentposition;
	public float targetposition;
	public int speed;
	
	private bool moveLeft;
	private bool moveRight;
	
	private bool startswitching;
	private float timer;
	

	public float indicationTimer;
	private bool showIndicator;
	private int side;
	
	void Start () {
	indicationTimer=5;
	// Integer Random.Range excludes its maximum, so this gives a whole number from 20 to 29.
	timer=Random.Range(20,30);
	indicatiorLeft.SetActive(false);
	indicatorRight.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	transform.Translate(Vector3.forward * Time.deltaTime *speed);
	
	if(timer>=0){
   			timer-=Time.deltaTime; 
  		}
	if(timer <= 0){
	//start traffic car movement
			StartMovementProcess();
					}
	
	
	if(showIndicator==true){
	//indicator status
		if(moveLeft == true){
		 // Clearing moveLeft starts the blinker once per lane change and keeps InvokeRepeating
		 // from stacking another 0.25 s repeat each frame.
		 InvokeRepeating("FlashLeft",0,0.25f);
		 moveLeft=false;
			}
		
		if(moveRight == true){
			InvokeRepeating("FlashRight",0,0.25f);
		   moveRight =false;
			}
			
		 if(indicationTimer>=0){
   			indicationTimer-=Time.deltaTime; 
  		}
		
		// After 5 seconds of signalling, the timer resets for the next change and the sideways
		// move begins.
		if(indicationTimer <= 0){
		indicationTimer=5;
		showIndicator=false;
		startswitching=true;
		//switing
		if(targetposition < currentposition)
				{
					chasis.GetComponent<Animation>().Play ("TrafficTurn Left");
					
				}
			if(targetposition > currentposition)
				{
					chasis.GetComponent<Animation>().Play ("TrafficTurn Right");
				}
		}
		
			
	}
	
	
	// MoveTowards at 5 units per second lands exactly on the target (for example, -2 to 2 takes
	// 0.8 s). That exact landing is what lets the equality test below end the move.
	if(startswitching==true){
	//traffic car lane switching
	transform.position= Vector3.MoveTowards(transform.position, new Vector3(targetposition,transform.position.y,transform.position.z), Time.deltaTime * 5);
	

		}
		
	if(transform.position.x == targetposition){
	startswitching = false;
	CancelInvoke("FlashLeft");
	CancelInvoke("FlashRight");
	indicatiorLeft.SetActive(false);
	indicatorRight.SetActive(false);
	
	}
	
	}
	
	public void StartMovementProcess(){
	//timer for lane switching
	timer=Random.Range(20,30);
	// Outer lanes can only move inward. Inner lanes pick a side with Random.Range(0,2), which
	// returns 0 or 1.
	currentposition=CheckPosition();
	if(currentposition==-5.5f){
		moveRight=true;
		moveLeft=false;
		targetposition=-2f;
	}
	
	
	else if(currentposition==5.5f){
		moveRight=false;
		moveLeft=true;
		targetposition=2f;
	}
	
	else  if(currentposition==-2){
			side=Random.Range(0,2);
			if(side==0){
				moveRight=true;
				moveLeft=false;
				targetposition=2f;
			}
			else{
				moveRight=false;
				moveLeft=true;
				targetposition=-5.5f;
			}
	}
	
	else  {
			side=Random.Range(0,2);
			if(side==0){
				moveRight=true;
				moveLeft=false;
				targetposition=5.5f;
			}
			else{
				moveRight=false;
				moveLeft=true;
				targetposition=-2f;
			}
	}
	
	showIndicator=true;
	
	
	}
	
	public void OnCollisionEnter (Collision col)
	//traffic car collision  
	{
	
	// When traffic hits other traffic, the other car is removed; a Player hit does nothing here.
	if(col.gameObject.tag=="TrafficCars"){
				Destroy(col.gameObject);
			}
			
	if(col.gameObject.tag=="SpecialTraffic"){
				Destroy(col.gameObject);
			}
	
	if(col.gameObject.tag=="Player"){
			}
	}
	/// <summary>
	/// Uses exact comparisons only, so any x other than -5.5, -2 or 2 is reported as 5.5.
	/// </summary>
	public float CheckPosition(){
	if(transform.position.x==-5.5f ){
			return -5.5f;
		}
	if(transform.position.x==-2 ){
			return -2f;
		}
	if(transform.position.x==2f ){
			return 2f;
		}
	
	return 5.5f;
		
	}
	//indicator function
	void FlashLeft(){
		
		// Toggles on each call, so with 0.25 s repeats the light is on for 0.25 s and off for 0.25
		// s.
		if(indicatiorLeft.activeSelf){
		indicatiorLeft.SetActive(false);
		}
		else{
		indicatiorLeft.SetActive(true);
		}
	}
	
	
	void FlashRight(){
		
		if(indicatorRight.activeSelf){
		indicatorRight.SetActive(false);
		}
		else{
		indicatorRight.SetActive(true);
		}
	}
}
