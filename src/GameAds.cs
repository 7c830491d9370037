/*
 * Runs the ads: Start resets the once-per-session menu ad in the Splash scene, sets up the video
 * ad network and hides the banner, then after one second shows a splash ad once in Menu. MostrarAd
 * pauses time and mutes the gameplay music during a video, and OnVideoTerminado undoes both.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using StartApp;

public class GameAds : MonoBehaviour {
	AudioSource GameAudio;

	public bool TestMode;

	string menuad;
 
	string ZoneidAdColony = "YOUR_ADCOLONY_ZONE_ID";

	IEnumerator Start () {

		// Splash marks a new session, so the menu ad may show again and the retry count starts
		// from 0.
		if(SceneManager.GetActiveScene().name=="Splash")
		{
			PlayerPrefs.SetString("menuad","no");
			PlayerPrefs.SetInt("reintentos",0);
		}
		menuad = PlayerPrefs.GetString("menuad","no");
		try
		{
			// When the music object is absent, the failed lookup throws and is swallowed, leaving
			// GameAudio null, which the later null checks allow for.
			GameAudio = GameObject.Find("MusicGameplay(Clone)").GetComponent<AudioSource>();

		}catch{
		}

		AdColony.OnVideoFinished =OnVideoTerminado;
		AdColony.Configure ("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID",ZoneidAdColony);
		OcultarBanner();
		yield return new WaitForSeconds(1);
			MenuAd();
	}


	void Update () {
	
	}

	void MenuAd()
	{
		if(SceneManager.GetActiveScene().name=="Menu" && menuad=="no")
		{
			StartAppWrapper.showSplash();
			PlayerPrefs.SetString("menuad","si");
		}
	}

	public void MostrarAd()
	{
		if (AdColony.IsVideoAvailable (ZoneidAdColony)) {
			if(GameAudio!=null)
			{
				GameAudio.mute=true;
			}
			// Gameplay pauses during the video. OnVideoTerminado resumes it when the ad ends,
			// finished or not.
			Time.timeScale= 0;
			AdColony.ShowVideoAd (ZoneidAdColony);
		}
	}

	public void MostrarBanner()
	{
		StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
	}

	public void OcultarBanner()
	{
		StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.BOTTOM);
	}


	void OnVideoTerminado(bool estado)
	{
		// Se ejecuta cuando un Ad termina, visto entero o no
		Time.timeScale= 1;
		if(GameAudio!=null)
		{
			GameAudio.mute =false;
		}
	}

}
