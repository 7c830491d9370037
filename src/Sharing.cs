/*
 * Opens a Twitter post showing the player's distance: Feed uses the app URL scheme when the
 * Android Twitter app is installed, else the web URL. twitterfeed picks the Spanish or English
 * message by system language and splits it at '#' to insert the distance.
 */
using UnityEngine;

public class Sharing : MonoBehaviour {
	[TextArea(1,100)]
	public string Es_Msg;
	[TextArea(1,100)]
	public string En_msg;
	void Start () {
	}


	public void Feed()
	{
		if(aplicacioninstalada("com.twitter.android"))
		{
			twitterfeed("twitter://post?message=");
		}else
		{
			twitterfeed("http://twitter.com/?status=");
		}
	}

	void twitterfeed(string url_)
	{
		string texto =  ""; 
		
		if(Application.systemLanguage == SystemLanguage.Spanish)
		{
			texto = Es_Msg;
			if(texto.Contains("#"))
			{ 
				string[] newstr = texto.Split('#');
				if(newstr.Length>1)
				{
					string strtext = newstr[0]+" "+ GetComponent<Player>().propiedades.distancia.ToString("0.00")+"m "+newstr[1];
					if(strtext.Contains(" "))
					{
						strtext = strtext.Replace(" ","%20");
					}
					Application.OpenURL(url_+strtext);
				}
			}
		}else
		{
			texto = En_msg;
			if(texto.Contains("#"))
			{
				string[] newstr = texto.Split('#');
				if(newstr.Length>1)
				{
					string strtext = newstr[0]+" "+ GetComponent<Player>().propiedades.distancia.ToString("0.00")+"m "+newstr[1];
					Application.OpenURL(url_+strtext);

				}
			}
		}

	}
	bool aplicacioninstalada(string nombrepaquete)
	{
		// Asks Android's package manager for a launch intent; a null intent, or an exception while
		// asking, counts as not installed.
		var unityplay = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityplay.GetStatic<AndroidJavaObject>("currentActivity");
		var paquetes = activity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject launchIntent = null;
		try
		{
			launchIntent = paquetes.Call<AndroidJavaObject>("getLaunchIntentForPackage",nombrepaquete);
		}catch(UnityException e)
		{
			Debug.Log("exception"+ e.Message);
		}
		if(launchIntent==null)
		return false; else
		return true;

	}

	void Update () {
	
	}
}
