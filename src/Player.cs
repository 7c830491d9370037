using UnityEngine;

/// <summary>
/// The "Player" tagged object of Gameplay. The distance grows while the run lasts. A power-up it touches
/// is handed to PowerUpManager; any other pooled object ends the run, unless the shield is shown.
/// </summary>
public class Player : MonoBehaviour {
	public Propiedades propiedades = new Propiedades();
	public float velocidad;
	public PowerUpManager powerupmanager;
	public ScoreSystem scoresystem;

	private bool muerto;

	void Update () {
		if(!muerto)
		{
			propiedades.distancia+=velocidad*Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		PoolSystem pool = powerupmanager.GetComponent<PoolSystem>();
		PowerUpObstacle power = other.GetComponent<PowerUpObstacle>();
		if(power!=null)
		{
			pool.KillObject(other.gameObject,true,true);
			powerupmanager.SendMessage("OnPowerUp",power.currentpower);
		}else if(!muerto)
		{
			pool.KillObject(other.gameObject,false,true);
			if(!powerupmanager.Escudoprefab.activeInHierarchy)
			{
				muerto=true;
				scoresystem.AgregarPuntuacionPC((int)propiedades.distancia,propiedades.distancia.ToString("0.00")+"m",PlayerPrefs.GetString("name"));
				scoresystem.AgregarPuntuacionAndroid(propiedades.distancia);
			}
		}
	}
}

[System.Serializable]
public class Propiedades {
	public float distancia;
}
