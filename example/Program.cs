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
	/// <summary>
	/// Read afresh on each use: every scene load rebuilds the Manager, so a reference kept across a
	/// load would point at an object no longer in GameObject.scene.
	/// </summary>
	static MenuActions Menu => Scenes.Get<MenuActions>("Manager");
	/// <summary>
	/// Counts by name over the whole scene list, hidden objects included; clones are named
	/// "&lt;prefab&gt;(Clone)", so a second music object would show as 2.
	/// </summary>
	static int Musics => GameObject.scene.Count(g => g.name == "MusicGameplay(Clone)");

	static void Say(string what) { Console.WriteLine(what); }

	static void Main() {
		// Set before Splash loads so the Menu's version label reads "v1.2".
		Application.version = "1.2";
		Scenes.Open();
		Scenes.Run(1);
		Say($"Splash, 1 s: scene {Scene}; Play Games activated {PlayGamesPlatform.Instance.activated}, signed in {Social.localUser.authenticated}");
		// Brings the total to 4.2 s: Splash's 3 s timeout has loaded Menu, and the menu ad is
		// expected once by then, about a second after Menu opens.
		Scenes.Run(3.2f);
		Say($"4.2 s: scene {Scene}; music objects {Musics}; menu ads {StartAppWrapper.splashes}, banner {StartAppWrapper.banner}");
		Say($"Menu: \"{Scenes.Get<Text>("Version").text}\", \"{Scenes.Get<Text>("Titulo").text}\", leaderboard loaded {PlayGamesPlatform.Instance.loaded.Count}");
		VerifyUserPC guest = Scenes.Get<VerifyUserPC>("Manager");
		guest.CerrarVentana();
		Say($"guest window closed: window {guest.UIGuest.activeSelf}, background {Menu.PanelBG.activeSelf}");
		Menu.SeeCredits();
		Say($"credits: {Menu.PanelCredits.activeSelf}, background {Menu.PanelBG.activeSelf}");
		Menu.CloseWindowCredits();
		Say($"credits closed: {Menu.PanelCredits.activeSelf}, background {Menu.PanelBG.activeSelf}");
		// Both toggle states in turn; SetAudio saves audioconf as 0 or 1 and sets the listener
		// volume to match, ending with sound on.
		foreach (bool on in new[] { false, true }) {
			Scenes.Get<Toggle>("Sonido").isOn = on;
			Scenes.Get<AudioChanger>("Sonido").SetAudio();
			Say($"sound {on}: audioconf {PlayerPrefs.GetInt("audioconf")}, volume {AudioListener.volume}");
		}
		Menu.InpuTextname.text = "Ana";
		Menu.SaveName();
		Say($"name saved: {PlayerPrefs.GetString("name")}");
		// Play loads Gameplay at once; the two frames then run its scripts' Awake, Start and first
		// Updates, so the run already has 1.00 m.
		Menu.Play();
		Scenes.Run(0.1f);

		PoolSystem pool = Scenes.Get<PoolSystem>("Manager");
		PowerUpManager powerups = Scenes.Get<PowerUpManager>("Manager");
		Player player = Scenes.Get<Player>("Player");
		AudioSource efectos = pool.EfectsSource;
		// Each call appends one hidden copy of one prefab, giving indexes 0 and 1 Roca, 2 Escudo,
		// 3 Killer, which the touches below rely on.
		foreach (GameObject prefab in new[] { Scenes.Roca, Scenes.Roca, Scenes.Escudo, Scenes.Killer }) pool.CreatePool(new[] { prefab }, 1, null);
		Say($"Gameplay: music objects {Musics}; pool {string.Join(", ", pool.PooledObjects.Select(o => o.name + " " + o.transform.position))}");
		for (int i = 0; i < 4; i++) Say($"taken: {pool.GetObject().name}; then free: {pool.PooledObjects.Count(o => !o.activeSelf)}");
		// 20 frames at velocidad 10 add 0.5 m each: 1.00 + 10.00 = 11.00 m.
		Scenes.Run(1);
		Say($"1 s run: {player.propiedades.distancia:0.00} m");
		// Index 2 is the Escudo: Player hides it with the pick-up effect and hands its power to
		// PowerUpManager, which shows the shield and drains the bar.
		Scenes.Touch(pool.PooledObjects[2]);
		Scenes.Run(1);
		Say($"shield picked up, 1 s later: shield {powerups.Escudoprefab.activeInHierarchy}, bar {powerups.powerupbar.fillAmount:0.00}, sounds {string.Join(", ", efectos.played)}");
		// Index 0, a Roca, hit while the shield is shown: it is hidden but the run goes on,
		// reaching 31.00 m after two more seconds.
		Scenes.Touch(pool.PooledObjects[0]);
		Scenes.Run(1);
		Say($"obstacle hit with the shield up: {pool.PooledObjects[0].activeSelf} at {pool.PooledObjects[0].transform.position}, run goes on {player.propiedades.distancia:0.00} m");
		// Cleared so the next line prints only the Killer's sounds.
		efectos.played.Clear();
		Scenes.Touch(pool.PooledObjects[3]);
		Say($"Killer picked up: shield {powerups.Escudoprefab.activeInHierarchy}, bar {powerups.powerupbar.fillAmount}, active {pool.PooledObjects.Count(o => o.activeSelf)}, sounds {string.Join(", ", efectos.played)}");
		GameObject roca;
		// Takes objects until a Roca comes up, after the Killer has cleared them all.
		do roca = pool.GetObject(); while (roca.GetComponent<PowerUpObstacle>() != null);
		// No shield now, so the run ends at 31.00 m; Game Jolt gets it as guest Ana, since no user
		// is signed in.
		Scenes.Touch(roca);
		Scenes.Run(1);
		Say($"crash, 1 s later: {player.propiedades.distancia:0.00} m; Game Jolt {Scores.posted.Last()}; Play Games {PlayGamesPlatform.Instance.reported.Last()}");
		// With no Twitter app installed the share goes to the web address; once the package is
		// installed it goes to the app's own link.
		Scenes.Get<Sharing>("Player").Feed();
		Say($"share: {Application.url}");
		AndroidJavaObject.installed.Add("com.twitter.android");
		Scenes.Get<Sharing>("Player").Feed();
		Say($"share with the Twitter app: {Application.url}");
		// The video is meant to pause time, so the Run adds no time while it plays, and to mute
		// the music.
		Scenes.Get<GameAds>("Manager").MostrarAd();
		Scenes.Run(1);
		AudioSource musica = GameObject.Find("MusicGameplay(Clone)").GetComponent<AudioSource>();
		Say($"video ad {AdColony.playing}: time scale {Time.timeScale}, music muted {musica.mute}");
		AdColony.Close(false);
		Say($"video skipped: time scale {Time.timeScale}, music muted {musica.mute}");
		// Reloads Gameplay with a new Player, so the distance starts at 0 and reads 10.00 m after
		// 1 s.
		Menu.ResetLevel(0);
		Scenes.Run(1);
		Say($"reset: scene {Scene}, {Scenes.Get<Player>("Player").propiedades.distancia:0.00} m");

		// No new menu ad, since one comes only after passing through Splash.
		Menu.ExitToMenu();
		Scenes.Run(1.1f);
		Menu.skinselector();
		Scenes.Run(0.1f);
		Say($"back in Menu, menu ads {StartAppWrapper.splashes}; now {Scene}");
		// Index 2 of Scenes.Skins is Gold; the choice is saved as skin and unlocks the
		// achievement.
		Scenes.Get<SkinSelector>("Manager").setMaterial(2);
		Say($"skin {PlayerPrefs.GetInt("skin")}: preview wears {Scenes.Get<MeshRenderer>("Preview").material.name}, achievements {string.Join(", ", Social.unlocked)}");
		// LowSpeed 10 turns 0.5 per frame: two frames after loading plus 20 gives 11.0.
		Scenes.Run(1);
		Transform preview = GameObject.Find("Preview").transform;
		Say($"preview alone, 1 s: turned {preview.eulerAngles.y:0.0}");
		// While a touch is down the idle spin stops and the drag turns the preview against its
		// direction; Clear lifts the finger.
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(30, 0) });
		Scenes.Run(1);
		Input.touches.Clear();
		Say($"dragged right, 1 s: turned {preview.eulerAngles.y:0.0}");
		Menu.ExitToMenu();
		Menu.Play();
		Scenes.Run(0.1f);
		Say($"next game: the player wears {Scenes.Get<MeshRenderer>("Player").material.name}");
		for (int i = 1; i <= 2; i++) {
			// Each Escape lasts one frame, since Frame clears released keys; the first is expected
			// to use up the exit ad, the second to quit.
			Input.released.Add(KeyCode.Escape);
			Scenes.Run(0.05f);
			Say($"Escape {i}: quit {Application.quit}");
		}
	}
}
