/*
 * Runs the front-end menu by fading panels in and out with their TweenAlpha components, moving
 * between the main screen, car selection, environment selection and a quit prompt. Nextcar and
 * Previouscar step the private counter between 0 and 4. Each frame, Update reads counter, glides
 * the camera toward one of five points, names the car, fills four stat bars, and shows SELECT or
 * UNLOCK from a per-car PlayerPrefs flag. SelectButton reads that same label text to decide
 * whether to spend points or pick the car. The environment buttons then set a static level index
 * and load scene 1.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour 
{
	
	//UIPanels which we are going to tween for traisition
	public UIPanel mainPanel;
	public UIPanel carSelectionPanel;
	public UIPanel envSelectionPanel;
	public UIPanel quitgamePanel;
	
	public UISprite nextSprite;
	public UISprite previousSprite;
	
	/// <summary>
	/// These are stat bars with fillAmount between 0 and 1. Update raises them in 0.05 steps each
	/// frame toward a per-car ceiling, and Start, Nextcar and Previouscar reset them to 0 so each
	/// car's bars animate up from empty.
	/// </summary>
	public UISprite speedSprite;
	public UISprite accelerationSprite;
	public UISprite handlingSprite;
	public UISprite brakesSprite;
	
	public UILabel pointsLabel;
	/// <summary>
	/// The price shown here is only text. SelectButton checks and deducts its own numeric literals,
	/// so changing a price means changing both places.
	/// </summary>
	public UILabel unlockPrice;

	/// <summary>
	/// This label is both display and state: SelectButton compares its text with "UNLOCK" and
	/// "SELECT" to choose a branch. The strings Update writes must match those exactly.
	/// </summary>
	public UILabel unlockLabel;
	/// <summary>
	/// SelectButton enables this when points fall short, and Nextcar or Previouscar hide it again.
	/// </summary>
	public UILabel errorLabel;
    public UILabel carNameLabel;
    public UILabel lockedLabel;



    /// <summary>
    /// These are camera targets for car indices 0 to 4, in order; Update eases mainCamera toward
    /// the one matching counter.
    /// </summary>
    public Transform point1;
    public Transform point2;
    public Transform point3;
    public Transform point4;
    public Transform point5;
    public GameObject mainCamera;


	/// <summary>
	/// Index of the chosen car, 1 to 5 (counter plus one), set by SelectButton. Because it is
	/// static, it stays readable after the scene change that the environment buttons start.
	/// </summary>
	public static int selectedcar;
	/// <summary>
	/// Mirrors the saved POINTS value and is refreshed every frame in Update. SelectButton deducts
	/// from it and writes the result back.
	/// </summary>
	public int points;
	/// <summary>
	/// Index of the car on show, 0 to 4; it starts at 0 by default.
	/// </summary>
	private int counter;
	
    void Start()
    {
		// Time.deltaTime is scaled by timeScale and drives the camera glide, so at a scale of 0
		// the camera would not move.
		Time.timeScale=1;
        // Keeps the screen from dimming while the menu sits idle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The bars start empty so the first car's stats animate upward.
		speedSprite.fillAmount=0;
		accelerationSprite.fillAmount=0;
		handlingSprite.fillAmount=0;
		brakesSprite.fillAmount=0;
		
		// Ad services are initialised and their first interstitial and rewarded ads requested
		// here, before any menu button can ask to show one.
		AdsManager.Instance.InitAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
		AdsManager.Instance.LoadInterstitial();
		AdsManager.Instance.InitUnityadd("YOUR_UNITY_ADS_GAME_ID");
		AdsManager.Instance.InitHeyzappadd("YOUR_HEYZAP_PUBLISHER_ID");
		AdsManager.Instance.InitAppLovin("YOUR_APPLOVIN_SDK_KEY");
		AdsManager.Instance.LoadAppLovin();
		AdsManager.Instance.LoadApLovinRewardedVideo();
   		StartApp.StartAppWrapper.showSplash(); 

   			// Shows a banner anchored top-right with no offset.
   			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0);
    }
	
	  void Update()
	    {//back button
		// Escape also fires for the mobile back button. It only fades the quit prompt in;
		// QuitGameNoButton fades it back out.
		if(Input.GetKeyDown(KeyCode.Escape)) 
		  {
			quitgamePanel.GetComponent<TweenAlpha>().PlayForward();
			}
	
	// Reloading the saved balance every frame makes a purchase in SelectButton appear on the label
	// by the next frame; a missing key reads as 0.
	points=PlayerPrefs.GetInt("POINTS");
	pointsLabel.text=points.ToString()+" Points";
		// Each index block repeats the same steps for one car. The camera covers
		// Time.deltaTime*1.5 of the remaining gap each frame, so at 60 fps it closes 2.5% per
		// frame and slows as it nears the point.
		if(counter==0){
	                mainCamera.transform.position= Vector3.Lerp (mainCamera.transform.position, point1.position, Time.deltaTime * 1.5f);
					nextSprite.enabled=true;
					// The first car hides Previous; Previouscar keeps counter from going below 0.
					previousSprite.enabled=false;
					carNameLabel.text="HONDA";
					unlockLabel.text="SELECT";
					lockedLabel.enabled=false;
					unlockPrice.enabled=false;
					
					// Each bar grows by 0.05 per frame while below its ceiling, so from 0 the 0.2
					// speed bar takes about four frames. Float rounding can leave it up to one
					// step past the ceiling.
					if(speedSprite.fillAmount<0.2f)
					{
						 speedSprite.fillAmount=speedSprite.fillAmount + 0.05f; 
					}
					if(accelerationSprite.fillAmount<0.4f)
					{
						 accelerationSprite.fillAmount=accelerationSprite.fillAmount + 0.05f; 
					}
					
					if(handlingSprite.fillAmount <0.4f)
					{
						 handlingSprite.fillAmount=handlingSprite.fillAmount + 0.05f; 
					}
					
					if(brakesSprite.fillAmount<0.2f)
					{
						 brakesSprite.fillAmount=brakesSprite.fillAmount + 0.05f; 
					}
					}
					
			if(counter==1){
                   mainCamera.transform.position= Vector3.Lerp (mainCamera.transform.position, point2.position, Time.deltaTime * 1.5f);
					nextSprite.enabled=true;
					previousSprite.enabled=true;
					carNameLabel.text="AUDI";
					
					if(speedSprite.fillAmount<0.3f)
					{
						 speedSprite.fillAmount=speedSprite.fillAmount + 0.05f; 
					}
					if(accelerationSprite.fillAmount<0.6f)
					{
						 accelerationSprite.fillAmount=accelerationSprite.fillAmount + 0.05f; 
					}
					
					if(handlingSprite.fillAmount <0.6f)
					{
						 handlingSprite.fillAmount=handlingSprite.fillAmount + 0.05f; 
					}
					
					if(brakesSprite.fillAmount<0.4f)
					{
						 brakesSprite.fillAmount=brakesSprite.fillAmount + 0.05f; 
					}
					
					 // A stored 1 under CAR2 marks the car as bought. Any other value, including a
					 // missing key (0), shows the car locked with its price.
					 if(PlayerPrefs.GetInt("CAR2")==1){
						unlockLabel.text="SELECT";
						lockedLabel.enabled=false;
						unlockPrice.enabled=false;
							}
					else{
						unlockLabel.text="UNLOCK";
						lockedLabel.enabled=true;
						unlockPrice.enabled=true;
						unlockPrice.text="50,000";
						}

					}
					
			if(counter==2){
                   mainCamera.transform.position= Vector3.Lerp (mainCamera.transform.position, point3.position, Time.deltaTime * 1.5f);
					nextSprite.enabled=true;
					previousSprite.enabled=true;
					carNameLabel.text="BMW";

					if(speedSprite.fillAmount<0.4f)
					{
						 speedSprite.fillAmount=speedSprite.fillAmount + 0.05f; 
					}
					if(accelerationSprite.fillAmount<0.9f)
					{
						 accelerationSprite.fillAmount=accelerationSprite.fillAmount + 0.05f; 
					}
					
					if(handlingSprite.fillAmount <0.6f)
					{
						 handlingSprite.fillAmount=handlingSprite.fillAmount + 0.05f; 
					}
					
					if(brakesSprite.fillAmount<0.2f)
					{
						 brakesSprite.fillAmount=brakesSprite.fillAmount + 0.05f; 
					}
					
					 if(PlayerPrefs.GetInt("CAR3")==1){
						unlockLabel.text="SELECT";
						lockedLabel.enabled=false;
						unlockPrice.enabled=false;
							}
					else{
						unlockLabel.text="UNLOCK";
						lockedLabel.enabled=true;
						unlockPrice.enabled=true;
						unlockPrice.text="100,000";
						}

					}
					
			if(counter==3){
                   mainCamera.transform.position= Vector3.Lerp (mainCamera.transform.position, point4.position, Time.deltaTime * 1.5f);
					nextSprite.enabled=true;
					previousSprite.enabled=true;
					carNameLabel.text="TOYOTA";

					if(speedSprite.fillAmount<0.6f)
					{
						 speedSprite.fillAmount=speedSprite.fillAmount + 0.05f; 
					}
					if(accelerationSprite.fillAmount<0.8f)
					{
						 accelerationSprite.fillAmount=accelerationSprite.fillAmount + 0.05f; 
					}
					
					if(handlingSprite.fillAmount <0.8f)
					{
						 handlingSprite.fillAmount=handlingSprite.fillAmount + 0.05f; 
					}
					
					if(brakesSprite.fillAmount<0.7f)
					{
						 brakesSprite.fillAmount=brakesSprite.fillAmount + 0.05f; 
					}
					
					 if(PlayerPrefs.GetInt("CAR4")==1){
						unlockLabel.text="SELECT";
						lockedLabel.enabled=false;
						unlockPrice.enabled=false;
							}
					else{
						unlockLabel.text="UNLOCK";
						lockedLabel.enabled=true;
						unlockPrice.enabled=true;
						unlockPrice.text="200,000";
						}

					}
					
			if(counter==4){
                   mainCamera.transform.position= Vector3.Lerp (mainCamera.transform.position, point5.position, Time.deltaTime * 1.5f);
					// The last car hides Next; Nextcar keeps counter from going above 4.
					nextSprite.enabled=false;
					previousSprite.enabled=true;
					carNameLabel.text="NISSAN";

					if(speedSprite.fillAmount <0.8f)
					{
						 speedSprite.fillAmount=speedSprite.fillAmount + 0.05f; 
					}
					if(accelerationSprite.fillAmount <0.6f)
					{
						 accelerationSprite.fillAmount=accelerationSprite.fillAmount + 0.05f; 
					}
					
					if(handlingSprite.fillAmount <0.8f)
					{
						 handlingSprite.fillAmount=handlingSprite.fillAmount + 0.05f; 
					}
					
					if(brakesSprite.fillAmount<0.6f)
					{
						 brakesSprite.fillAmount=brakesSprite.fillAmount + 0.05f; 
					}
					
					
					 if(PlayerPrefs.GetInt("CAR5")==1){
						unlockLabel.text="SELECT";
						lockedLabel.enabled=false;
						unlockPrice.enabled=false;
							}
					else{
						unlockLabel.text="UNLOCK";
						lockedLabel.enabled=true;
						unlockPrice.enabled=true;
						unlockPrice.text="500,000";
						
						}

					}


	}

	/// <summary>
	/// Acts on the car at counter, and index 0 is always free. For indices 1 to 4 on UNLOCK with
	/// enough points, it deducts the price, saves the balance and sets the CAR flag. The label
	/// still reads UNLOCK for the rest of this call, so the SELECT branch does not run; the next
	/// Update flips the label, and a second press picks the car.
	/// </summary>
	public void SelectButton()
	{
		if(counter==0)
		{
				// Selecting records selectedcar and swaps the car panel out for the environment
				// panel.
				selectedcar =1;
				carSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				envSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
			}
		
		if(counter==1 && unlockLabel.text=="UNLOCK"){
			// Example: with 60000 points, unlocking leaves 10000 saved under POINTS, and the label
			// shows 10000 Points on the next frame.
			if(points>=50000){
					points=points-50000;
			 		PlayerPrefs.SetInt("POINTS",points);
			 		PlayerPrefs.SetInt("CAR2",1);
						}
			else{
				errorLabel.enabled=true;
				}
			
			}
		if(counter==1 && unlockLabel.text=="SELECT")
		{
				selectedcar =2;
				carSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				envSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
			}
		
		if(counter==2 && unlockLabel.text=="UNLOCK"){
			if(points>=100000){
					points=points-100000;
			 		PlayerPrefs.SetInt("POINTS",points);
			 		PlayerPrefs.SetInt("CAR3",1);
						}
			else{
				errorLabel.enabled=true;
				}
			
			}
			
		if(counter==2 && unlockLabel.text=="SELECT")
		{
				selectedcar =3;
				carSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				envSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
			}
		
		if(counter==3 && unlockLabel.text=="UNLOCK"){
			if(points>=200000){
					points=points-200000;
			 		PlayerPrefs.SetInt("POINTS",points);
			 		PlayerPrefs.SetInt("CAR4",1);
						}
			else{
				errorLabel.enabled=true;
				}
			
			}
			
		if(counter==3 && unlockLabel.text=="SELECT")
		{
				selectedcar =4;
				carSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				envSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
			}
		
		if(counter==4 && unlockLabel.text=="UNLOCK"){
			if(points>=500000){
					points=points-500000;
			 		PlayerPrefs.SetInt("POINTS",points);
			 		PlayerPrefs.SetInt("CAR5",1);
						}
			else{
				errorLabel.enabled=true;
				}
			
			}
		
		if(counter==4 && unlockLabel.text=="SELECT")
		{
				selectedcar =5;
				carSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
				envSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
			}		
		
	}
	
	 public void Nextcar()
	{
		// Hiding Next on the last car leaves its button, so counter stops at 4 here.
		counter=Mathf.Min(counter+1,4);
		// Clearing the error and emptying the bars lets Update redraw the new car's stats from
		// zero on the next frame.
		errorLabel.enabled=false;
		speedSprite.fillAmount=0;
		accelerationSprite.fillAmount=0;
		handlingSprite.fillAmount=0;
		brakesSprite.fillAmount=0;
		
	}
	
	public void Previouscar()
	{
		counter=Mathf.Max(counter-1,0);
		errorLabel.enabled=false;
		speedSprite.fillAmount=0;
		accelerationSprite.fillAmount=0;
		handlingSprite.fillAmount=0;
		brakesSprite.fillAmount=0;
		
	}
	
	/// <summary>
	/// Returns from car selection to the main panel. An interstitial is shown first, and another is
	/// requested straight after so one is ready for the next call.
	/// </summary>
	public void BackToMain()
	{
			admob.Admob.Instance().showInterstitial();
		   admob.Admob.Instance().loadInterstitial();
		
		mainPanel.GetComponent<TweenAlpha>().PlayForward();
		carSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
		
	}
	
	
		/// <summary>
		/// Follows the same pattern, going from environment selection back to car selection.
		/// </summary>
		public void BackToCarSelection()
	{
		
		   admob.Admob.Instance().showInterstitial();
		   admob.Admob.Instance().loadInterstitial();
		
		carSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
		envSelectionPanel.GetComponent<TweenAlpha>().PlayReverse();
		
	}
	

	
	
	/// <summary>
	/// The reverse of BackToMain: fades the main panel out and car selection in, with no ad.
	/// </summary>
	public void PlayGameButton()
	{
		mainPanel.GetComponent<TweenAlpha>().PlayReverse();
		carSelectionPanel.GetComponent<TweenAlpha>().PlayForward();
		
		
		}
		
		
	/// <summary>
	/// Both store buttons hand a web address to the platform to open.
	/// </summary>
	public void MoreGamesButton()
	{
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
			}
			
	public void RateUsButton()
	{
	
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.turboracer");
		}
		
   /// <summary>
   /// Application.Quit has no effect when running in the editor.
   /// </summary>
   public void QuitGameYesButton(){
			Application.Quit();
			
			}
			
 public void QuitGameNoButton(){
			quitgamePanel.GetComponent<TweenAlpha>().PlayReverse();
			
			}
			
			
	
	/// <summary>
	/// Each environment button stores its level (2, 3 or 4) in the static LoadingScript.leveltoload
	/// and then loads build index 1. The static field carries the choice across the scene change.
	/// </summary>
	public void SelectForest(){
		
				LoadingScript.leveltoload=2;
				Application.LoadLevel (1);
			}
	
	public void SelectDesert(){
		
				LoadingScript.leveltoload=3;
				Application.LoadLevel (1);
			}
			
	public void SelectCity(){
		
				
					LoadingScript.leveltoload=4;
					Application.LoadLevel (1);
			
	}
			
	}
