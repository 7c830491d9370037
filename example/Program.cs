// The start: plays one short session of the game on the engine stand-in and prints what the game's
// scripts and the stand-ins hold after each step.
using System;
using System.Linq;
using GameJolt.API;
using GooglePlayGames;
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	static string Scene => SceneManager.GetActiveScene().name;
	static int Musics => GameObject.scene.Count(g => g.name == "MusicGameplay(Clone)");

	static void Main() {
		Application.version = "1.2";
		Scenes.Open();
		Scenes.Run(1);
		Console.WriteLine($"Splash, 1 s: scene {Scene}; Play Games activated {PlayGamesPlatform.Instance.activated}, signed in {Social.localUser.authenticated}");
		Scenes.Run(3.2f);
		Console.WriteLine($"4.2 s: scene {Scene}; music objects {Musics}; menu ads {StartAppWrapper.splashes}, banner {StartAppWrapper.banner}");
		Console.WriteLine($"Menu: \"{Scenes.Get<Text>("Version").text}\", \"{Scenes.Get<Text>("Titulo").text}\", leaderboard loaded {PlayGamesPlatform.Instance.loaded.Count}");
		MenuActions menu = Scenes.Get<MenuActions>("Manager");
		VerifyUserPC guest = Scenes.Get<VerifyUserPC>("Manager");
		guest.CerrarVentana();
		Console.WriteLine($"guest window closed: window {guest.UIGuest.activeSelf}, background {menu.PanelBG.activeSelf}");
		menu.SeeCredits();
		Console.WriteLine($"credits: {menu.PanelCredits.activeSelf}, background {menu.PanelBG.activeSelf}");
		menu.CloseWindowCredits();
		Console.WriteLine($"credits closed: {menu.PanelCredits.activeSelf}, background {menu.PanelBG.activeSelf}");
		foreach (bool on in new[] { false, true }) {
			Scenes.Get<Toggle>("Sonido").isOn = on;
			Scenes.Get<AudioChanger>("Sonido").SetAudio();
			Console.WriteLine($"sound {on}: audioconf {PlayerPrefs.GetInt("audioconf")}, volume {AudioListener.volume}");
		}
		menu.InpuTextname.text = "Ana";
		menu.SaveName();
		Console.WriteLine($"name saved: {PlayerPrefs.GetString("name")}");
		menu.Play();
		Scenes.Run(0.1f);

		PoolSystem pool = Scenes.Get<PoolSystem>("Manager");
		PowerUpManager powerups = Scenes.Get<PowerUpManager>("Manager");
		Player player = Scenes.Get<Player>("Player");
		AudioSource efectos = pool.EfectsSource;
		foreach (GameObject prefab in new[] { Scenes.Roca, Scenes.Roca, Scenes.Escudo, Scenes.Killer }) pool.CreatePool(new[] { prefab }, 1, null);
		Console.WriteLine($"Gameplay: music objects {Musics}; pool {string.Join(", ", pool.PooledObjects.Select(o => o.name + " " + o.transform.position))}");
		for (int i = 0; i < 4; i++) Console.WriteLine($"taken: {pool.GetObject().name}; then free: {pool.PooledObjects.Count(o => !o.activeSelf)}");
		Scenes.Run(1);
		Console.WriteLine($"1 s run: {player.propiedades.distancia:0.00} m");
		Scenes.Touch(pool.PooledObjects[2]);
		Scenes.Run(1);
		Console.WriteLine($"shield picked up, 1 s later: shield {powerups.Escudoprefab.activeInHierarchy}, bar {powerups.powerupbar.fillAmount:0.00}, sounds {string.Join(", ", efectos.played)}");
		Scenes.Touch(pool.PooledObjects[0]);
		Scenes.Run(1);
		Console.WriteLine($"obstacle hit with the shield up: {pool.PooledObjects[0].activeSelf} at {pool.PooledObjects[0].transform.position}, run goes on {player.propiedades.distancia:0.00} m");
		efectos.played.Clear();
		Scenes.Touch(pool.PooledObjects[3]);
		Console.WriteLine($"Killer picked up: shield {powerups.Escudoprefab.activeInHierarchy}, bar {powerups.powerupbar.fillAmount}, active {pool.PooledObjects.Count(o => o.activeSelf)}, sounds {string.Join(", ", efectos.played)}");
		GameObject roca;
		do roca = pool.GetObject(); while (roca.GetComponent<PowerUpObstacle>() != null);
		Scenes.Touch(roca);
		Scenes.Run(1);
		Console.WriteLine($"crash, 1 s later: {player.propiedades.distancia:0.00} m; Game Jolt {Scores.posted.Last()}; Play Games {PlayGamesPlatform.Instance.reported.Last()}");
		Scenes.Get<Sharing>("Player").Feed();
		Console.WriteLine($"share: {Application.url}");
		AndroidJavaObject.installed.Add("com.twitter.android");
		Scenes.Get<Sharing>("Player").Feed();
		Console.WriteLine($"share with the Twitter app: {Application.url}");
		Scenes.Get<GameAds>("Manager").MostrarAd();
		Scenes.Run(1);
		AudioSource musica = GameObject.Find("MusicGameplay(Clone)").GetComponent<AudioSource>();
		Console.WriteLine($"video ad {AdColony.playing}: time scale {Time.timeScale}, music muted {musica.mute}");
		AdColony.Close(true);
		Console.WriteLine($"video closed: time scale {Time.timeScale}, music muted {musica.mute}");
		Scenes.Get<MenuActions>("Manager").ResetLevel(0);
		Scenes.Run(1);
		Console.WriteLine($"reset: scene {Scene}, {Scenes.Get<Player>("Player").propiedades.distancia:0.00} m");

		Scenes.Get<MenuActions>("Manager").ExitToMenu();
		Scenes.Run(1.1f);
		Scenes.Get<MenuActions>("Manager").skinselector();
		Scenes.Run(0.1f);
		Console.WriteLine($"back in Menu, menu ads {StartAppWrapper.splashes}; now {Scene}");
		Scenes.Get<SkinSelector>("Manager").setMaterial(2);
		Console.WriteLine($"skin {PlayerPrefs.GetInt("skin")}: preview wears {Scenes.Get<MeshRenderer>("Preview").material.name}, achievements {string.Join(", ", Social.unlocked)}");
		Scenes.Run(1);
		Transform preview = GameObject.Find("Preview").transform;
		Console.WriteLine($"preview alone, 1 s: turned {preview.eulerAngles.y:0.0}");
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(30, 0) });
		Scenes.Run(1);
		Input.touches.Clear();
		Console.WriteLine($"dragged right, 1 s: turned {preview.eulerAngles.y:0.0}");
		Scenes.Get<MenuActions>("Manager").ExitToMenu();
		Scenes.Get<MenuActions>("Manager").Play();
		Scenes.Run(0.1f);
		Console.WriteLine($"next game: the player wears {Scenes.Get<MeshRenderer>("Player").material.name}");
		for (int i = 1; i <= 2; i++) {
			Input.released.Add(KeyCode.Escape);
			Scenes.Run(0.05f);
			Console.WriteLine($"Escape {i}: quit {Application.quit}");
		}
	}
}
