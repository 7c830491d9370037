/*
 * Attaches power-up data to a pickup: Awake copies the inspector type and timer flag into a new
 * Powerup, so changes made after Awake are not picked up.
 */
using UnityEngine;

public class PowerUpObstacle : MonoBehaviour {
	public Powerup.Poweruptype tipo;

	public bool IsTimer;

	[HideInInspector]
	public Powerup currentpower;
	void Awake () {
		currentpower = new Powerup();
		currentpower.Tipo = tipo;
		currentpower.Istimer = IsTimer;
	}
	

	void Update () {
	
	}
}

public class Powerup
{
	public enum Poweruptype
	{
		Killer,
		Escudo
	}

	private Poweruptype tipo;
	private bool istimer;

	public Poweruptype Tipo{ set; get; }
	public bool Istimer{ set; get; }
	public GameObject obj;
}
