/*
 * Spawns traffic, trucks and health coins around the player's car. Each frame it finds the active
 * player car among five candidates and runs four independent countdowns. Regular traffic comes at
 * an interval that shrinks as the player's PlayerControls.speed rises, and a truck comes every 2
 * seconds in the x = 5.5 lane. A health coin comes every 10 seconds while health is below 3, and
 * extra traffic appears behind a slow player.
 */
using UnityEngine;

public class TrafficSpawning : MonoBehaviour {
	public float[] xarray;
	//traffic cars spawning
	public GameObject[] trafficCarsArray;
	public GameObject[] trucks;
	//specific cars spawners 
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	//spawn with respect to the selected car
	public GameObject selectedcar;

	public float zValue;
	//health coin
	public GameObject healthcoin;
	public float timer=8f;
	public float timerhealth=10f;
	public float othertimer=2f;
	public float trucktimer=2f;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//if the car is any of the above select spawn with respect to that car
		if(car1.activeInHierarchy ){
			selectedcar=car1;
		}
		// Each later check overrides the earlier ones, so if more than one car is active, the
		// highest-numbered one is used.
		if(car2.activeInHierarchy ){
			selectedcar=car2;
		}
		if(car3.activeInHierarchy ){
			selectedcar=car3;
		}
		if(car4.activeInHierarchy ){
			selectedcar=car4;
		}
		if(car5.activeInHierarchy ){
			selectedcar=car5;
		}
		
   		if(timer>=0){
   			timer-=Time.deltaTime; 
  		}
		
		if(timer<=0 ){
						//enemy car generation call as car speed increases , spawn rate increases
			
						if(selectedcar.GetComponent<PlayerControls>().speed<0.31f ){
								timer=4f;
			}
						// Example: a speed of 0.5 falls in this band, so the next car comes 3
						// seconds later.
						if(selectedcar.GetComponent<PlayerControls>().speed>0.31f && selectedcar.GetComponent<PlayerControls>().speed<0.7f ){
								timer=3f;
			}
						if(selectedcar.GetComponent<PlayerControls>().speed>0.7f && selectedcar.GetComponent<PlayerControls>().speed<1f ){
								timer=2f;
			}
						if(selectedcar.GetComponent<PlayerControls>().speed>1f && selectedcar.GetComponent<PlayerControls>().speed<1.4f ){
								timer=1f;
			}
						if(selectedcar.GetComponent<PlayerControls>().speed>1.4f && selectedcar.GetComponent<PlayerControls>().speed<1.7f ){
								timer=0.8f;
			}
						if(selectedcar.GetComponent<PlayerControls>().speed>1.7f && selectedcar.GetComponent<PlayerControls>().speed<2.1f ){
								timer=0.5f;
			}
			
		
			// zValue is refreshed only here, so the truck and coin spawns use the player position
			// from the latest traffic spawn.
			zValue=selectedcar.transform.position.z;
			// Picks one of the first six prefabs and one of the first three lane positions, 200
			// units ahead, so the arrays need at least that many entries.
			Instantiate(trafficCarsArray[RandomNumberGeneration(0,6)],new Vector3( xarray[RandomNumberGeneration(0,3)],0,zValue+200),Quaternion.identity);
				
			
			
			}
		
		   if(trucktimer>=0){
   			trucktimer-=Time.deltaTime; 
  		}
		if(trucktimer <= 0){
		trucktimer=2f;
		//truck spawning
			Instantiate(trucks[0],new Vector3(5.5f,0,zValue+200),Quaternion.identity);
				
			}
		
		
			if(General.carhealth<3){
				if(timerhealth>=0){
   					timerhealth-=Time.deltaTime; 
  									}
					if(timerhealth <=0 ){
							timerhealth=10f;
							//health spawning
							Instantiate(healthcoin,new Vector3(xarray[RandomNumberGeneration(0,3)],0,  zValue+250f),Quaternion.identity);
				
					}
			}
			
			// Below a speed of 0.5, a car is added every 2 seconds, 20 units behind the player.
			if(selectedcar.GetComponent<PlayerControls>().speed<0.5){
				if(othertimer>=0){
   					othertimer-=Time.deltaTime; 
  									}
					if(othertimer <=0 ){
							othertimer=2f;
							Instantiate(trafficCarsArray[RandomNumberGeneration(0,6)],new Vector3(xarray[RandomNumberGeneration(0,3)],0, zValue-20),Quaternion.identity);
				
					}
			}
			
	}
	

	
	/// <summary>
	/// Uses the integer overload, so the result runs from mins up to maxs - 1.
	/// </summary>
	public int RandomNumberGeneration(int mins, int maxs ){
	return Random.Range(mins,maxs);
	}

}
