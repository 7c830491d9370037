/*
 * Loads an ad on start; on Back or Escape the ad plugin may handle the press, and when it does
 * not, the app quits.
 */
using UnityEngine;

using StartApp;


public class StartAppBackPlugin : MonoBehaviour {
	void Start () {
		StartAppWrapper.loadAd();
	}
	

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!StartAppWrapper.onBackPressed(this.gameObject.name))
			{
				exit();
			}
		}
	
	}
	void exit () {
		Application.Quit();
	}
}
