/*
 * Saves the chosen skin index, shows that material on the preview mesh and unlocks an achievement
 * through the ScoreSystem on the same object.
 */
using UnityEngine;

public class SkinSelector : MonoBehaviour {
	public Material[] Materiales;
	public MeshRenderer MeshToApply;
	void Start () {
	
	}
	

	void Update () {
	
	}
	public void setMaterial (int Materialid)
	{
		PlayerPrefs.SetInt("skin",Materialid);
		MeshToApply.material = Materiales[Materialid];
		GetComponent<ScoreSystem>().desbloquearLogro("YOUR_ACHIEVEMENT_ID");
	}
}
