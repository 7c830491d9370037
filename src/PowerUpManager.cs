/*
 * Runs the current power-up: OnPowerUp records its type and either starts a 100-point timer or
 * applies the effect once. While timed, Update applies the effect each frame, drains the counter
 * and mirrors it on the bar; at zero it hides the shield and empties the bar.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PoolSystem))]
public class PowerUpManager : MonoBehaviour {
	[Header("Propiedades generales")]
	public float Powerupconsume;
	public Image powerupbar; 
	[Header(" -Escudo")]
	public GameObject Escudoprefab;

	private float Powerupcounter;
	private bool IsTimer;

 

	private Powerup.Poweruptype tipo;
	void Start () {
		


	
	}
	

	void Update () {
		if(IsTimer)
		{
			if(Powerupcounter>0)
			{
				PowerUpActions();
				// With Powerupconsume 20 a timed power-up lasts 100 / 20 = 5 seconds, and the bar
				// shows counter / 100.
				Powerupcounter-=Powerupconsume*Time.deltaTime;
				powerupbar.fillAmount = Powerupcounter/100;
			}else if(Powerupcounter<=0)
			{
				DisablePowerUps();
				IsTimer = false;
			}
		}
	}

	void OnPowerUp(Powerup powerup)
	{
		tipo = powerup.Tipo;
		if(powerup.Istimer)
		{
			Powerupcounter= 100;
		}else
		{
			DisablePowerUps();
			PowerUpActions();
		}
		IsTimer=powerup.Istimer;
	}

	void PowerUpActions()
	{
		if(tipo == Powerup.Poweruptype.Escudo)
		{
			if(Escudoprefab!=null && !Escudoprefab.activeInHierarchy)
			{
				Escudoprefab.SetActive(true);
			}
		}else if(tipo == Powerup.Poweruptype.Killer)
		{
			GetComponent<PoolSystem>().ClearScene();
		}
	}

	void DisablePowerUps()
	{
		powerupbar.fillAmount = 0;
		if(Escudoprefab!=null && Escudoprefab.activeInHierarchy)
		{
			Escudoprefab.SetActive(false);
		}

	}
}
