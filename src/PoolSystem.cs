/*
 * Pools spawned objects: CreatePool adds one instance per call just past the right screen edge,
 * and GetObject hands out a random inactive one by activating it. KillObject plays effects, parks
 * the object off screen and deactivates it, which returns it to the pool. ClearScene kills every
 * active pooled object at lowered volume with a single explosion sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolSystem : MonoBehaviour {
	public GameObject ExplosionParicle;
	public GameObject PickUpParticle;
	public AudioSource EfectsSource;
	[Range(0,1)]
	public float ClearSceneVolume;
	public  AudioClip ExplosionClip;
	public AudioClip PickUpClip;
	private float StartVolume;


	[HideInInspector]
	public List<GameObject> PooledObjects= new List<GameObject>();
	private List<GameObject> Available = new List<GameObject>();


	void Start () {
		StartVolume = EfectsSource.volume;
	}
	         
	public void CreatePool(GameObject[] objects,int MaxObjects,Transform Parent)
	{
		// The prefab is picked at random, so a pool filled by repeated calls mixes the given
		// prefabs; objects must not be empty.
		int myObject = Random.Range(0,objects.Length);
		GameObject obj = Instantiate(objects[myObject],GetPos(0),objects[myObject].transform.rotation);
		if(Parent!=null)
		{
			obj.transform.parent = Parent;
		}
		PooledObjects.Add(obj);
	}

	public void ClearScene()
	{
		// The lowered volume applies to the whole sweep and is put back once its explosion has played.
		EfectsSource.volume = ClearSceneVolume;
		bool playkillsound= false;
		for (int i = 0; i < PooledObjects.Count; i++) {
			GameObject obj = PooledObjects[i];
			if(obj!=null && obj.activeInHierarchy)
			{
				// Only the first kill plays a sound, so a sweep of five objects gives one
				// explosion sound and five particle effects.
				if(!playkillsound)
				{
					KillObject(obj,false,true);
					playkillsound = true;
				}else
				{
					KillObject(obj,false,false);
				}
			}
		}
		Invoke("RestoreVolume",ExplosionClip.length);
	}

	void RestoreVolume()
	{
		EfectsSource.volume = StartVolume;
	}

	public void KillObject(GameObject obj,bool IsPowerUp,bool Playsound)
	{
		if(IsPowerUp)
		{
			if(Playsound)
			{
				EfectsSource.PlayOneShot(PickUpClip);
			}
			Instantiate(PickUpParticle,obj.transform.position,Quaternion.identity);
		}else
		{
			if(Playsound)
			{
				EfectsSource.PlayOneShot(ExplosionClip);
			}
			Instantiate(ExplosionParicle,obj.transform.position,Quaternion.identity);
		}
		// Parking it 20 units past the right edge keeps a reusable object out of view until it is
		// placed again.
		obj.transform.position = GetPos(20.0f);
		obj.SetActive(false);


	}

	/// <summary>
	/// Returns a random inactive pooled object that is already activated, or null when none is
	/// free. Available is scratch space and is emptied on every call.
	/// </summary>
	public GameObject GetObject()
	{
		GameObject obj =null;

		if(PooledObjects.Count>0)
		{
			for (int i = 0; i < PooledObjects.Count; i++) {
				if(PooledObjects[i]!=null)
				{
					if(!PooledObjects[i].activeInHierarchy)
					{
						Available.Add(PooledObjects[i]);
					}
				}
			}
			if(Available.Count>0)
			{
				obj = Available[Random.Range(0,Available.Count)];
				obj.SetActive(true);
			}
			Available.Clear();
		}
		return obj;
	}

	public Vector3 GetPos(float fixedX)
	{
		// The screen point at the right edge, a random height and 30 units deep becomes a world
		// position just at the right edge.
		Vector3 pos =Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Random.Range(0,Screen.height) ,30));
		GameObject Player = GameObject.FindGameObjectWithTag("Player");
		 
		if(Player!=null)
		{
			// Depth is then matched to the player, or set to 30 when no object is tagged Player.
			pos.z = Player.transform.position.z;
		}else
		{
			pos.z = 30;
		}
		pos.x = pos.x+fixedX;
		return pos;
	}
}
