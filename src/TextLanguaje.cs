/*
 * Sets the attached Text on start to the Spanish string when the system language is Spanish,
 * otherwise to the English one.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextLanguaje : MonoBehaviour {
	[TextArea(1,100)]
	public string Text_En;
	[TextArea(1,100)]
	public string Text_Es;
	void Start () {
		Text mytext = GetComponent<Text>();
		if(Application.systemLanguage == SystemLanguage.Spanish)
		{
			mytext.text = Text_Es;
		}else
		{
			mytext.text = Text_En;
		}
	}
	

	void Update () {
	
	}
}
