/*
 * Keeps a toggle, the saved "audioconf" preference and the global listener volume in step: Start
 * restores the toggle from the preference, defaulting to on, then SetAudio saves and applies it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class AudioChanger : MonoBehaviour {

	private Toggle MyToggle;
	void Start () {
		MyToggle = GetComponent<Toggle>();
		int i = PlayerPrefs.GetInt("audioconf",1);
		if(i<1)
		{
			MyToggle.isOn=false;
		}else if( i>=1)
		{
			MyToggle.isOn=true;
		}
		SetAudio();
	}

	public void SetAudio()
	{
		if(MyToggle.isOn)
		{
			PlayerPrefs.SetInt("audioconf",1);
		}else
		{
			PlayerPrefs.SetInt("audioconf",0);
		}
		AudioListener.volume = MyToggle.isOn ? 1 : 0;
	}
}
