/*
 * Spawns the audio prefab once, kept across scene loads, unless its "(Clone)" already exists.
 */
using UnityEngine;

public class GenerateAudioManager : MonoBehaviour {
	public GameObject AudioPrefab;
	void Start () {
		if(!GameObject.Find(AudioPrefab.name+"(Clone)"))
		{
			DontDestroyOnLoad(Instantiate(AudioPrefab,transform.position,Quaternion.identity));
		}
	}
	

	void Update () {
	
	}
}
