/*
 * Submits scores and unlocks achievements: on PC a score goes to a Game Jolt table under the
 * signed-in user or else the guest name, and on Android submissions, achievements and the
 * leaderboard UI go through the attached GplayAgent.
 */
using UnityEngine;
using GameJolt.API;

[RequireComponent(typeof(GplayAgent))]
public class ScoreSystem : MonoBehaviour {
	[Header("PC")]
	public int TableId;

	[Header("Android")]
	public string TableIdAndroid;

	private GplayAgent playagent;

	bool Agregado;
	void Start () {
		playagent = GetComponent<GplayAgent>();
		Agregado = false;

	}
	

	void Update () {
	
	}

	public void AgregarPuntuacionPC(int score,string ScoreText,string GuestName)
	{
		// Exceptions from the login check or the submission are swallowed, so nothing reaches the
		// caller.
		try
		{
			bool IsLogged = GameJolt.API.Core.MonoSingleton<GameJolt.API.Manager>.Instance.CurrentUser != null;
			// Agregado becomes true in the reply callback, success or not, after which further
			// calls submit nothing.
			if(IsLogged && !Agregado)
			{
				Scores.Add(score,ScoreText,TableId,string.Empty,(bool agregado) =>{
					if(agregado)
					{
						Debug.Log("Puntuacion agregada correctamente");
					}else
					{
						Debug.LogWarning("Error al agregar puntuacion");
					}
					Agregado = true;
				});
			}else if(!IsLogged && !Agregado)
			{
				Scores.Add(score,ScoreText,GuestName,TableId,string.Empty,(bool agregado)=>{
					if(agregado)
					{
						Debug.Log("Puntuacion agregada correctamente");
					}else
					{
						Debug.LogWarning("Error al agregar puntuacion");
					}
					Agregado = true;
				});
			}

		}catch{
		}
	}

	public void desbloquearLogro(string logroId)
	{
		playagent.DesbloquearLogro(logroId);
	}
	public void AgregarPuntuacionAndroid(float puntuacion)
	{
		playagent.AgregarPuntuacionMobil(puntuacion);
	}

	public void MostrarPuntuacion()
	{
		playagent.MostrarPuntuaciones();
	}


}
