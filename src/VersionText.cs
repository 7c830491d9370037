/*
 * Shows the application version, prefixed with "v", in the attached Text on start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class VersionText : MonoBehaviour {
	private Text MyText;
	void Start () {
		MyText = GetComponent<Text>();
		MyText.text = "v"+Application.version;

	}
	

	void Update () {
	
	}
}
