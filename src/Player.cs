using UnityEngine;

public class Player : MonoBehaviour {
	public Propiedades propiedades = new Propiedades();
}

[System.Serializable]
public class Propiedades {
	public float distancia;
}
