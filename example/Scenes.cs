// The host's part of Unity for the game's scripts, on the engine stand-in (stubs/): builds each scene's
// objects as the Unity scenes hold them, with blank art, and gives the frames, touches and contacts.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Order matters: setMaterial's index and the saved skin pick from here, so 2 is Gold.
	/// </summary>
	public static Material[] Skins = { new Material { name = "Blue" }, new Material { name = "Red" }, new Material { name = "Gold" } };
	/// <summary>
	/// Instantiate copies activeSelf, so music clones start shown and pooled copies start hidden.
	/// </summary>
	public static GameObject Music = Prefab<AudioSource>("MusicGameplay", true);
	public static GameObject Roca = Prefab<Collider>("Roca", false);
	/// <summary>
	/// Escudo is timed and drains the bar; Killer is not timed and acts at once.
	/// </summary>
	public static GameObject Escudo = PowerUp("Escudo", Powerup.Poweruptype.Escudo, true);
	public static GameObject Killer = PowerUp("Killer", Powerup.Poweruptype.Killer, false);

	static GameObject Prefab<T>(string name, bool active) where T : Component {
		GameObject prefab = GameObject.Prefab(name);
		// Pooled prefabs need their Collider, because Touch passes the touched object's Collider
		// to the Player.
		prefab.AddComponent<T>();
		prefab.SetActive(active);
		return prefab;
	}

	static GameObject PowerUp(string name, Powerup.Poweruptype tipo, bool timer) {
		GameObject prefab = Prefab<Collider>(name, false);
		PowerUpObstacle power = prefab.AddComponent<PowerUpObstacle>();
		power.tipo = tipo;
		power.IsTimer = timer;
		return prefab;
	}

	static T New<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	// Unity's build settings; the first scene loads.
	public static void Open() {
		// Index 0 must stay Splash for LoadScene(0), and the names must match the branches of
		// Build.
		SceneManager.build = new[] { "Splash", "Menu", "Gameplay", "SkinSelector" };
		SceneManager.builder = Build;
		SceneManager.LoadScene(0);
	}

	public static void Run(float seconds) {
		// Frames are always 0.05 s; the count is rounded so float division still gives whole
		// frames, e.g. 3.2 s is 64 frames and 0.55 s is 11.
		for (int i = 0; i < System.Math.Round(seconds / 0.05f); i++) Engine.Frame(0.05f);
	}

	/// <summary>
	/// Find only sees shown objects and takes the first with the name; each scene builds its own
	/// Manager, so this reads the current scene's one.
	/// </summary>
	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	// The physics: the Player's trigger touches a pooled object.
	public static void Touch(GameObject obj) { GameObject.Find("Player").SendMessage("OnTriggerEnter", obj.GetComponent<Collider>()); }

	/// <summary>
	/// Called by SceneManager after objects not kept are removed; the Manager and its shared
	/// scripts are rebuilt in every scene, with each scene's own parts below.
	/// </summary>
	static void Build(string scene) {
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<CustomCursor>();
		manager.AddComponent<GenerateAudioManager>().AudioPrefab = Music;
		manager.AddComponent<GameAds>();
		manager.AddComponent<StartAppBackPlugin>();
		// TableId 7 opens each Game Jolt post as "7: ...".
		manager.AddComponent<ScoreSystem>().TableId = 7;
		MenuActions menu = manager.AddComponent<MenuActions>();
		if (scene == "Splash") {
			TimedLevelLoader loader = manager.AddComponent<TimedLevelLoader>();
			loader.NextLevelName = "Menu";
			// Menu loads once 3 s of scaled time pass, so a paused game stays on Splash.
			loader.TimeOut = 3;
		}
		if (scene == "Menu") {
			New<VersionText>("Version");
			TextLanguaje titulo = New<TextLanguaje>("Titulo");
			titulo.Text_En = "Fly as far as you can";
			titulo.Text_Es = "Vuela tan lejos como puedas";
			New<AudioChanger>("Sonido");
			menu.InpuTextname = New<Text>("Nombre");
			// One PanelBG is shared by the menu and the guest window, so either can hide it.
			menu.PanelBG = new GameObject("PanelBG");
			menu.PanelCredits = new GameObject("PanelCredits");
			menu.PanelCredits.SetActive(false);
			VerifyUserPC guest = manager.AddComponent<VerifyUserPC>();
			guest.UIGuest = new GameObject("UIGuest");
			guest.PanelBG = menu.PanelBG;
		}
		if (scene == "Gameplay") {
			// Tagged so Camera.main finds it; at x 0 with a half-height of 5 units, the right
			// screen edge is x 8.33.
			GameObject camara = new GameObject("Main Camera") { tag = "MainCamera" };
			camara.AddComponent<Camera>();
			camara.transform.position = new Vector3(0, 0, -10);
			PoolSystem pool = manager.AddComponent<PoolSystem>();
			pool.ExplosionParicle = GameObject.Prefab("Explosion");
			pool.PickUpParticle = GameObject.Prefab("Sparks");
			pool.EfectsSource = manager.AddComponent<AudioSource>();
			// The clear-scene explosion plays at 0.5, and the clip's 0.5 s length is how long the
			// volume stays lowered, as the tests expect.
			pool.ClearSceneVolume = 0.5f;
			pool.ExplosionClip = new AudioClip { name = "Boom", length = 0.5f };
			pool.PickUpClip = new AudioClip { name = "Pick" };
			PowerUpManager powerups = manager.AddComponent<PowerUpManager>();
			// At 20 the tests expect the bar to fall 0.2 each second, so a shield lasts about 5 s.
			powerups.Powerupconsume = 20;
			powerups.powerupbar = New<Image>("PowerUpBar");
			Player player = new GameObject("Player") { tag = "Player" }.AddComponent<Player>();
			// 10 units per second is 0.5 m per 0.05 s frame.
			player.velocidad = 10;
			player.powerupmanager = powerups;
			player.scoresystem = manager.GetComponent<ScoreSystem>();
			Sharing sharing = player.gameObject.AddComponent<Sharing>();
			// # marks where the distance goes in the message.
			sharing.En_msg = "I flew#in the endless flyer";
			sharing.Es_Msg = "Vole#en el vuelo sin fin";
			player.gameObject.AddComponent<SkinLoader>().Materiales = Skins;
			// Child of the Player and hidden until a shield is picked up; Player checks
			// activeInHierarchy, so the parent's state counts too.
			powerups.Escudoprefab = new GameObject("Shield");
			powerups.Escudoprefab.transform.parent = player.transform;
			powerups.Escudoprefab.SetActive(false);
		}
		if (scene == "SkinSelector") {
			SkinPreviewRotation preview = New<SkinPreviewRotation>("Preview");
			// LowSpeed 10 turns the preview 0.5 per frame when it is left alone.
			preview.LowSpeed = 10;
			preview.MobileSpeed = 2;
			SkinSelector selector = manager.AddComponent<SkinSelector>();
			selector.Materiales = Skins;
			selector.MeshToApply = preview.gameObject.AddComponent<MeshRenderer>();
		}
	}
}
