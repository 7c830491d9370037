/*
 * Closes the guest window: CerrarVentana hides the guest UI and the background panel when they are
 * showing.
 */
using UnityEngine;

public class VerifyUserPC : MonoBehaviour {
	public GameObject UIGuest;
	public GameObject PanelBG;

	private bool IsVerified;
	void Start () {
	
	}
	

	void Update () {
	
	}

	public void CerrarVentana()
	{
		if(UIGuest.activeInHierarchy)
		{
			UIGuest.SetActive(false);
		}

		if(PanelBG.activeInHierarchy)
		{
			PanelBG.SetActive(false);
		}

	}
}
