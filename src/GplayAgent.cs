/*
 * Wraps Google Play Games: in build index 0 it configures, activates and signs in the user, and in
 * index 1 it requests leaderboard scores. The public methods unlock achievements, open the
 * leaderboard UI and submit scores, all relying on the platform activated in scene 0.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
public class GplayAgent : MonoBehaviour
{
	void Start(){

		if(SceneManager.GetActiveScene().buildIndex==0)
		{
		
			var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
			// Activate makes Play Games the Social platform, so Social.localUser and
			// Social.ReportProgress go through it.
			GooglePlayGames.PlayGamesPlatform.Activate();

			Autenticarusuario();

		}
		if(SceneManager.GetActiveScene().buildIndex==1)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID",(scores)=>{

			});
		}
	}

		void Autenticarusuario()
		{
		//Verificamos que el usuario no este autenticado
		if (!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate((bool estado) => {
				if (estado)
				{
					Debug.Log("Ok!");
				}else
				{
					Debug.LogWarning("Algo anda mal");
				}
			});
		}
	}

	public void DesbloquearLogro(string logroId)
	{
		Social.ReportProgress(logroId,100,(bool estado)=>{
			if(estado)
			{
				Debug.Log("Logro desbloqueado");
			}
		});
	}

	public void MostrarPuntuaciones()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
	}

	public void AgregarPuntuacionMobil(float puntuacion)
	{
		// Rounds to a whole number by way of text: 12.6 formats as "13" and becomes 13.
		long numero = Convert.ToInt64(puntuacion.ToString("0"));
		print(numero);
		GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(numero,"YOUR_LEADERBOARD_ID",(estado=>{
			if(estado)
			{
				Debug.Log("Ok! puntuacion agregada");
			}
		}));
	}


	void Update () {
	
	}
}
