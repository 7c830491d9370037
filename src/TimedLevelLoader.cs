/*
 * Waits TimeOut seconds of scaled game time, then loads the scene named NextLevelName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TimedLevelLoader : MonoBehaviour {
	public string NextLevelName;
	public float TimeOut;

	IEnumerator Start () 
	{
	        yield return new WaitForSeconds(TimeOut);
		SceneManager.LoadScene(NextLevelName);
	}
	

	void Update () {
	
	}
}
