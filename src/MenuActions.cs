/*
 * Handlers for menu buttons: loading scenes by name or reloading the current one, saving a player
 * name, showing and hiding the credits panel over its background, and quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MenuActions : MonoBehaviour {
	[Header("Menu")]
	public Text InpuTextname;
	public GameObject PanelBG;
	public GameObject PanelCredits;


	void Start () {
	
	}
	

	void Update () {
	
	}
	public void ResetLevel(int seeAd)
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	
	}

	public void ExitToMenu()
	{
		SceneManager.LoadScene("Menu");
	}

	public void skinselector()
	{
		SceneManager.LoadScene("SkinSelector");
	}
	public void Play()
	{
        SceneManager.LoadScene("Gameplay");
	}
	public void SaveName()
	{
		// An empty field keeps the previously saved name.
		if(InpuTextname.text!=string.Empty)
		{
			PlayerPrefs.SetString("name", InpuTextname.text);
		}
	}
	public void CloseWindowCredits()
	{
		// Both panels are hidden only when credits are showing; otherwise the background is left
		// as it is.
		if(PanelCredits.activeInHierarchy)
		{
			PanelCredits.SetActive(false);
			PanelBG.SetActive(false);
		}
	}
	public void SeeCredits()
	{
		if(!PanelBG.activeInHierarchy)
		{
			PanelBG.SetActive(true);
		}
		if(!PanelCredits.activeInHierarchy)
		{
			PanelCredits.SetActive(true);
		}
	}
	public void ExitGame()
	{
		Application.Quit();
	}
}
