/*
 * Applies the saved skin, the material at the "skin" index (default 0), when the object starts.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class SkinLoader : MonoBehaviour {
	public Material[] Materiales;
	void Start () {
		GetComponent<MeshRenderer>().material = Materiales[PlayerPrefs.GetInt("skin",0)];
	}
	

	void Update () {
	
	}
}
