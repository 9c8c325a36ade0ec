/*
 * Shows an interstitial, waits two scaled seconds, then loads leveltoload.
 */
using UnityEngine;
using DarkTonic.PoolBoss;
using admob;
using StartApp;

public class LoadingScript : MonoBehaviour {


	float timer = 2f;
	/// <summary>
	/// General sets this to 0 before loading scene 1; being static, it holds its value across scene
	/// loads.
	/// </summary>
	public static int leveltoload = 0;

	void Start()
	{
		Time.timeScale = 1f;

		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		else
		{
			StartApp.StartAppWrapper.showAd ();
			StartApp.StartAppWrapper.loadAd ();
		}
	}

	void Update () 
	{
		if(timer >= 0)
		{
			timer -= Time.deltaTime;
		}

		if (timer <= 0)
		{
			Application.LoadLevel(leveltoload);
		}
	}
}
