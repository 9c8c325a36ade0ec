/*
 * Resets the time scale, which pause and quit prompts set to 0, shows an interstitial from
 * whichever ad provider is available, then after two seconds loads scene 0.
 */
using UnityEngine;
using admob;
using StartApp;

public class Loading2 : MonoBehaviour {

	public float timer;

	void Start()
	{
		Time.timeScale = 1;

		timer = 2f;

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
		if (timer > 0)
		{
			timer-=Time.deltaTime;
		}

		if (timer <= 0)
		{
			Application.LoadLevel(0);
		}

	}
}
