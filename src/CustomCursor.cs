/*
 * Restores the global time scale to 1 when the object starts.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour {
	public Texture2D CursorTexture;


	void Start () {

		if(Time.timeScale!=1)
		{
			Time.timeScale=1;
		}

	}
	

	void Update () {
	
	}
}
