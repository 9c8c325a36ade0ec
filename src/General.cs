/*
 * Runs one race: Start turns on the car picked in the main menu, reads the banked points from
 * PlayerPrefs and picks the next unlock threshold. Update then refreshes the health bar, distance,
 * speed and points-still-needed labels from the active car every frame. Other scripts reach the
 * run through the static fields, for example by lowering carhealth or setting gameover, and UI
 * buttons call the public methods to pause, switch cameras, quit or leave. When the game ends,
 * Update shows the game-over panel and fires one ad, then after a three-second countdown banks the
 * score through MyFunction and reloads the scene. Every write of POINTS happens in MyFunction,
 * whose once flag allows one bank per scene load.
 */
using UnityEngine;
using DarkTonic.PoolBoss;
using Heyzap;

public class General : MonoBehaviour {

	public UIPanel controlspanel;
	public GameObject pausepanel;
	public GameObject gameoverpanel;
	public UIPanel continuegamepanel;
	public GameObject quitgamepanel;
	public UIPanel playGamepanel;
	public UnityEngine.UI.Image healthSprite;
	public UISprite cameraButton;
	public UISprite interiorButton;
	public UnityEngine.UI.Text pointslabel;
	public UILabel distancelabel;
	public UILabel nextunlockLabel;
	public UILabel remainigLabel;
	public UnityEngine.UI.Text distanceCoveredLabel;
	public UnityEngine.UI.Text speedLabel;
	public UnityEngine.UI.Text levelpointsLabel;

	public UILabel closeCallLabel;
	public UILabel noOfCloseCalls;
	public UILabel closeCallsBonus;

	public GameObject selectedcar;
	public PlayerCar selectedcarobject;
	public GameObject mainCamera;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;

	public GameObject VRcam1;
	public GameObject VRcam2;
	public GameObject VRcam3;
	public GameObject VRcam4;
	public GameObject VRcam5;

	/// <summary>
	/// Keeps the game-over ad from firing again on later frames while gameover stays true.
	/// </summary>
	bool failonce;
	/// <summary>
	/// Seconds left on the game-over panel before the run is banked and the scene reloads; Start
	/// resets it to 3.
	/// </summary>
	public float overtimer;
	public float distancecovered;

	float temp;
	bool continuegamebool;
	bool onceagain;
	/// <summary>
	/// Set when MyFunction has banked this run, so no later path banks it again.
	/// </summary>
	bool once;
	int points;
	int multiplier;
	/// <summary>
	/// Holds the rounded z position in meters during play; MyFunction turns it into the run score
	/// in place, and the next Update overwrites it with z again.
	/// </summary>
	int levelpoints;

	public static GameObject collisioncar;
	/// <summary>
	/// These are static so other scripts can reach them without a reference; because statics
	/// outlive a scene reload, Start resets all of them except nextCartoUnlock.
	/// </summary>
	public static bool gameover;
	public static bool pausegame;
	public static int carhealth;
	public static int closeCalls;
	/// <summary>
	/// Assigned only while some car is still locked; once CAR5 is unlocked, Start assigns nothing
	/// and the earlier value stays.
	/// </summary>
	public static int nextCartoUnlock;

	public GameObject vs1;
	public GameObject vs2;
	public GameObject vs3;
	public GameObject vs4;
	public GameObject vs5;

	public GameObject ads;
	   
	// Use this for initialization
	void Start () {
		admob.Admob.Instance().removeBanner();
		failonce = false;
		overtimer = 3f;
		levelpoints = 0;
		closeCalls = 0;
		carhealth = 3;
		Time.timeScale = 1;
		gameover = false;
		pausegame = false;
		// Points banked by earlier runs; PlayerPrefs returns 0 when the key has never been
		// written.
		points = PlayerPrefs.GetInt ("POINTS");

		// If MainMenu.selectedcar is outside 1 to 5, no branch runs: the cars keep their scene
		// activation and selectedcar keeps its Inspector value.
		if (MainMenu.selectedcar == 1)
		{
			car1.SetActive(true);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			selectedcar = car1;
		}

		if (MainMenu.selectedcar == 2)
		{
			car1.SetActive(false);
			car2.SetActive (true);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			selectedcar = car2;
		}

		if (MainMenu.selectedcar == 3)
		{
			car1.SetActive(false);
			car2.SetActive (false);
			car3.SetActive (true);
			car4.SetActive (false);
			car5.SetActive (false);
			selectedcar = car3;
		}

		if (MainMenu.selectedcar == 4)
		{
			car1.SetActive(false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (true);
			car5.SetActive (false);
			selectedcar = car4;
		}

		if (MainMenu.selectedcar == 5)
		{
			car1.SetActive(false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (true);
			selectedcar = car5;
		}

		// The first car still locked, checked in order, sets the target; e.g. with CAR2 and CAR3
		// owned but CAR4 not, the target is 200000.
		if (PlayerPrefs.GetInt ("CAR2") == 0) {
			nextCartoUnlock = 50000;
		} else if (PlayerPrefs.GetInt ("CAR3") == 0) {
			nextCartoUnlock = 100000;
		} else if (PlayerPrefs.GetInt ("CAR4") == 0) {
			nextCartoUnlock = 200000;
		} else if (PlayerPrefs.GetInt ("CAR5") == 0) {
			nextCartoUnlock = 500000;
		}


		// With the last car owned there is nothing left to count toward, so the remaining label is
		// blanked.
		if ( PlayerPrefs.GetInt ("CAR5") == 1)
		{
			remainigLabel.text = string.Empty;
		}

	}

	// Update is called once per frame
	void Update () {

		// The countdown uses scaled Time.deltaTime, so it stalls while the time scale is 0. Once
		// it runs out, MyFunction is called and the level reloaded on that frame, and the reload
		// gives the next run fresh instance state.
		if (gameoverpanel.activeInHierarchy)
		{
			if (overtimer > 0)
			{
				overtimer -= Time.deltaTime;
			}

			if (overtimer <=0)
			{
				MyFunction();
				Application.LoadLevel(Application.loadedLevel);
			}
		}

		// Refreshed every frame; ChangeCamera and CameraChange read it, so they need at least one
		// Update to have run first.
		selectedcarobject = selectedcar.GetComponent<PlayerCar>();

		// The active car's VR camera is switched on every frame but never switched off here.
		if (car1.activeInHierarchy)
		{
			VRcam1.SetActive(true);
		}
		if (car2.activeInHierarchy)
		{
			VRcam2.SetActive(true);
		}
		if (car3.activeInHierarchy)
		{
			VRcam3.SetActive(true);
		}
		if (car4.activeInHierarchy)
		{
			VRcam4.SetActive(true);
		}
		if (car5.activeInHierarchy)
		{
			VRcam5.SetActive(true);
		}


		// The bar eases 0.01 per frame toward 1, 0.67 or 0.33 instead of jumping; e.g. going from
		// health 3 to 2 with a full bar takes about 33 frames. Health values above 3 or below 0
		// match no branch and leave the bar as it is.
		if (carhealth == 3)
		{
			if (healthSprite.fillAmount < 1f)
			{
				healthSprite.fillAmount+=0.01f;
			}
		}
		if (carhealth == 2)
		{
			if (healthSprite.fillAmount >0.67)
			{
				healthSprite.fillAmount-=0.01f;
			}
			if (healthSprite.fillAmount <0.67)
			{
				healthSprite.fillAmount+=0.01f;
			}
		}
		if (carhealth == 1)
		{
			if (healthSprite.fillAmount >0.33)
			{
				healthSprite.fillAmount-=0.01f;
			}
			if (healthSprite.fillAmount <0.33)
			{
				healthSprite.fillAmount+=0.01f;
			}
		}
		if (carhealth == 0)
		{
			healthSprite.fillAmount = 0f;
		}



		// Distance is shown in kilometres (z 2345 gives "2.35") and speed as PlayerControls.speed
		// times 100. Points still needed use the car's multiplier and leave out the close-call
		// bonus; e.g. 30000 banked, car 1 at z 4000 against 50000 shows 16000.
		if (car1.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car1.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			nextunlockLabel.text = (nextCartoUnlock - (points + levelpoints)).ToString();
			temp = car1.transform.position.z/1000;
			distanceCoveredLabel.text = temp.ToString("F2");
			temp = (car1.GetComponent<PlayerControls>().speed*100f);
			speedLabel.text = temp.ToString("0");
		}
		if (car2.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car2.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			nextunlockLabel.text = (nextCartoUnlock - (points + (levelpoints * 2))).ToString();
			temp = car2.transform.position.z/1000;
			distanceCoveredLabel.text = temp.ToString("F2");
			temp = (car2.GetComponent<PlayerControls>().speed*100f);
			speedLabel.text = temp.ToString("0");		}
		if (car3.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car3.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			nextunlockLabel.text = (nextCartoUnlock - (points + (levelpoints * 5))).ToString();
			temp = car3.transform.position.z/1000;
			distanceCoveredLabel.text = temp.ToString("F2");
			temp = (car3.GetComponent<PlayerControls>().speed*100f);
			speedLabel.text = temp.ToString("0");
		}
		if (car4.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car4.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			nextunlockLabel.text = (nextCartoUnlock - (points + (levelpoints * 8))).ToString();
			temp = car4.transform.position.z/1000;
			distanceCoveredLabel.text = temp.ToString("F2");
			temp = (car4.GetComponent<PlayerControls>().speed*100f);
			speedLabel.text = temp.ToString("0");
		}
		if (car5.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car5.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			// Car 5 has nothing left to unlock, so its points-still-needed label stays blank.
			nextunlockLabel.text = string.Empty;
			temp = car5.transform.position.z/1000;
			distanceCoveredLabel.text = temp.ToString("F2");
			temp = (car5.GetComponent<PlayerControls>().speed*100f);
			speedLabel.text = temp.ToString("0");
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Freezes gameplay behind the quit prompt; QuitGameNo sets the time scale back to 1 unless
			// the game is paused.
			Time.timeScale = 0f;
			quitgamepanel.SetActive(true);
		}

		// gameover is public static, so other scripts can also set it; zero health is one of the
		// ways it becomes true.
		if (carhealth == 0)
		{
			gameover = true;
		}

		if (gameover)
		{
			gameoverpanel.SetActive(true);

			// failonce is set only inside the block of the car that is active; with no car active,
			// no ad fires and the check runs again next frame.
			if (!failonce)
			{	
				if (car1.activeInHierarchy)
				{
					vs1.GetComponent<CallAdManager>().call_Vast3D();
					failonce = true;
				}
				if (car2.activeInHierarchy)
				{
					vs2.GetComponent<CallAdManager>().call_Vast3D();
					failonce = true;
				}
				if (car3.activeInHierarchy)
				{
					vs3.GetComponent<CallAdManager>().call_Vast3D();
					failonce = true;
				}
				if (car4.activeInHierarchy)
				{
					vs4.GetComponent<CallAdManager>().call_Vast3D();
					failonce = true;
				}
				if (car5.activeInHierarchy)
				{
					vs5.GetComponent<CallAdManager>().call_Vast3D();
					failonce = true;
				}
			}

		}
	
	}

	public void ChangeCamera()
	{
		// Flips between the interior model and camera and the exterior chassis; the camera-switch
		// button is hidden while the interior view is on.
		if (selectedcarobject.interior.activeInHierarchy)
		{
			selectedcarobject.interior.SetActive(false);
			selectedcarobject.interiorCamera.SetActive(false);
			selectedcarobject.chasis.SetActive(true);
			cameraButton.enabled = true;
			interiorButton.spriteName = "B_Interior";
		}
		else
		{
			selectedcarobject.interior.SetActive(true);
			selectedcarobject.interiorCamera.SetActive(true);
			selectedcarobject.chasis.SetActive(false);
			cameraButton.enabled = false;
			interiorButton.spriteName = "B_Exterior";
		}
	}
	
	public void CrazyBikeTrafficRacing()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.crazy.bike.traffic.racer.free");
	}

	public void QuitGameYes()
	{
		Application.Quit ();
	}

	public void QuitGameNo()
	{
		// Picks the time scale by whether the pause panel was open, so closing the quit prompt
		// does not resume a paused game.
		Time.timeScale = pausegame ? 0f : 1f;
		quitgamepanel.SetActive (false);
	}

	/// <summary>
	/// Banks the run right away; the game-over countdown later calls MyFunction again, which then
	/// returns without adding anything.
	/// </summary>
	public void ContinueCrossButton()
	{
		continuegamepanel.enabled = false;
		continuegamepanel.GetComponent<TweenAlpha>().PlayReverse();
		gameoverpanel.SetActive (true);
		MyFunction ();
	}

	public void PauseButton()
	{
		// Shows one interstitial from the first provider that reports ready; the last fallback is
		// shown without a readiness check and then preloaded. pausegame is what QuitGameNo reads.
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
		else
		if (HZInterstitialAd.IsAvailable())
		{
			HZInterstitialAd.Show();
		}
		else
		{
			AppLovin.ShowInterstitial();
			AppLovin.PreloadInterstitial();
		}

		Time.timeScale = 0f;
		pausepanel.SetActive (true);
		pausegame = true;
	}

	public void RestartLevelButton()
	{
		MyFunction ();
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Reloads without calling MyFunction, so this path banks nothing itself; only a bank already
	/// made in this scene counts.
	/// </summary>
	public void GameOverRestartButton()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void GameOverMainMenu()
	{
		// leveltoload is the scene LoadingScript loads after its countdown; scene 1 is loaded
		// first. GameOverMainMenu does not bank the run, while MainMenuButton does.
		LoadingScript.leveltoload = 0;
		Application.LoadLevel (1);
	}

	public void MainMenuButton()
	{
		MyFunction ();
		LoadingScript.leveltoload = 0;
		Application.LoadLevel (1);
	}

	public void ResumeGameButton()
	{
		Time.timeScale = 1f;
		pausepanel.SetActive (false);
		pausegame = false;
	}

	public void ChartboostMoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ZALVORO+Top+Games+Developer");
	}

	public void ContinueGame()
	{
	}

	public void Playgamebutton()
	{
		// Clears pause and restores normal time while the start panel fades out.
		pausegame = false;
		playGamepanel.GetComponent<TweenAlpha>().PlayReverse();
		Time.timeScale = 1f;
	}

	public void CameraChange()
	{
		// Swaps between the shared main camera and the selected car's chassis camera.
		if (mainCamera.activeInHierarchy)
		{
			mainCamera.SetActive (false);
			selectedcarobject.chasisCamera.SetActive(true);
		}
		else
		{
			selectedcarobject.chasisCamera.SetActive(false);
			mainCamera.SetActive (true);
		}
	}

	/// <summary>
	/// Banks the run: score = meters times the car multiplier (1, 2, 5, 8, 10) plus 100 per close
	/// call, e.g. car 3 with 400 m and 2 close calls scores 2000 + 200 = 2200. Only the first call
	/// of a run banks; the game-over timer after ContinueCrossButton adds nothing.
	/// </summary>
	public void MyFunction()
	{
		// Update rewrites levelpoints from z between calls, so without this guard a second call
		// would add the run to points again.
		if (once)
		{
			return;
		}
		once = true;
		if (car1.activeInHierarchy)
		{
			// The distance label is written before the multiply, so it shows raw meters.
			distancelabel.text =(levelpoints).ToString()+ " METERS";
			levelpoints *= 1;
			levelpoints += (closeCalls * 100);
			pointslabel.text = levelpoints.ToString()+ " POINTS";
			points += levelpoints;
			noOfCloseCalls.text = closeCalls.ToString();
			closeCallsBonus.text = (closeCalls * 100).ToString();
			PlayerPrefs.SetInt("POINTS" , points);

		}

		if (car2.activeInHierarchy)
		{
			distancelabel.text = (levelpoints).ToString()+ " METERS";
			levelpoints *= 2;
			levelpoints += (closeCalls * 100);
			pointslabel.text = levelpoints.ToString()+ " POINTS";
			points += levelpoints;
			noOfCloseCalls.text = closeCalls.ToString();
			closeCallsBonus.text = (closeCalls * 100).ToString();
			PlayerPrefs.SetInt("POINTS" , points);
		}
		
		if (car3.activeInHierarchy)
		{
			distancelabel.text = (levelpoints).ToString()+ " METERS";
			levelpoints *= 5;
			levelpoints += (closeCalls * 100);
			pointslabel.text = levelpoints.ToString()+ " POINTS";
			points += levelpoints;
			noOfCloseCalls.text = closeCalls.ToString();
			closeCallsBonus.text = (closeCalls * 100).ToString();
			PlayerPrefs.SetInt("POINTS" , points);
		}
		
		if (car4.activeInHierarchy)
		{
			distancelabel.text = (levelpoints).ToString()+ " METERS";
			levelpoints *= 8;
			levelpoints += (closeCalls * 100);
			pointslabel.text = levelpoints.ToString()+ " POINTS";
			points += levelpoints;
			noOfCloseCalls.text = closeCalls.ToString();
			closeCallsBonus.text = (closeCalls * 100).ToString();
			PlayerPrefs.SetInt("POINTS" , points);
		}
		
		if (car5.activeInHierarchy)
		{
			distancelabel.text = (levelpoints).ToString()+ " METERS";
			levelpoints *= 10;
			levelpoints += (closeCalls * 100);
			pointslabel.text = levelpoints.ToString()+ " POINTS";
			points += levelpoints;
			noOfCloseCalls.text = closeCalls.ToString();
			closeCallsBonus.text = (closeCalls * 100).ToString();
			PlayerPrefs.SetInt("POINTS" , points);
		}

	}

	public void OnCloseCallTweenFinished()
	{
		// Rewinds the close-call tween so the next close call plays it from the start, and hides
		// the label.
		closeCallLabel.GetComponent<TweenPosition>().ResetToBeginning();
		closeCallLabel.enabled = false;
	}

	public void BackToMAin()
	{
		// Banks the run, then loads scene index 5 directly instead of going through LoadingScript.
		MyFunction ();
		Application.LoadLevel (5);
	}

	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ZALVORO");
	}
}
