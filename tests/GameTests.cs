using System.Globalization;
using System.Linq;
using GameJolt.API;
using GameJolt.API.Core;
using GooglePlayGames;
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game at the Splash, built by the example's scene set-up.
public class GameTests {
	public GameTests() {
		PlayerPrefs.datos.Clear();
		GameObject.scene.Clear();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.quit = false;
		AndroidJavaObject.installed.Clear();
		Social.localUser = new LocalUser();
		StartAppWrapper.splashes = 0;
		PlayGamesPlatform.Instance = new PlayGamesPlatform();
		MonoSingleton<Manager>.Instance.CurrentUser = null;
		Scores.posted.Clear();
		Scores.ok = true;
		// Its English name begins with "English", which the stub parses into
		// SystemLanguage.English.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Scenes.Open();
	}

	static string Scene => SceneManager.GetActiveScene().name;
	static MenuActions Menu => Scenes.Get<MenuActions>("Manager");
	static PoolSystem Pool => Scenes.Get<PoolSystem>("Manager");
	static PowerUpManager PowerUps => Scenes.Get<PowerUpManager>("Manager");
	static Player Jugador => Scenes.Get<Player>("Player");
	static ScoreSystem Score => Scenes.Get<ScoreSystem>("Manager");

	/// <summary>
	/// One frame after loading runs the new scene's Awake, Start and one Update, e.g. 0.5 m of
	/// Player distance.
	/// </summary>
	static void Load(string scene) {
		SceneManager.LoadScene(scene);
		Scenes.Run(0.05f);
	}

	// The spawner's part: a new pooled object, shown.
	static GameObject Take(GameObject prefab) {
		Pool.CreatePool(new[] { prefab }, 1, null);
		Pool.PooledObjects.Last().SetActive(true);
		return Pool.PooledObjects.Last();
	}

	[Fact]
	public void SplashLoadsTheMenuAfterItsTimeOut() {
		// 2.9 s is 58 frames, short of the 3 s timeout; 0.2 s more crosses it.
		Scenes.Run(2.9f);
		Assert.Equal("Splash", Scene);
		Scenes.Run(0.2f);
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void SplashNeverLoadsWhileTimeIsPaused() {
		// A frame first so Start runs; at time scale 0 each frame's deltaTime is 0, so Time.time
		// never reaches the timeout.
		Scenes.Run(0.05f);
		Time.timeScale = 0;
		Scenes.Run(10);
		Assert.Equal("Splash", Scene);
	}

	[Fact]
	public void ASceneStartResumesTime() {
		Time.timeScale = 0;
		Load("Menu");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MusicIsMadeOnceAndKeptAcrossScenes() {
		// 3.2 s reaches Menu, where the music is made; loading Gameplay must keep that same object
		// and add no second one.
		Scenes.Run(3.2f);
		GameObject musica = GameObject.Find("MusicGameplay(Clone)");
		Load("Gameplay");
		Assert.Same(musica, Assert.Single(GameObject.scene, g => g.name == musica.name));
	}

	[Fact]
	public void SoundFollowsTheSavedSetting() {
		Load("Menu");
		// With no saved audioconf the sound is on; a saved 0 turns the toggle off and the volume
		// to 0 on load.
		Assert.True(Scenes.Get<Toggle>("Sonido").isOn);
		PlayerPrefs.SetInt("audioconf", 0);
		Load("Menu");
		Assert.False(Scenes.Get<Toggle>("Sonido").isOn);
		Assert.Equal(0, AudioListener.volume);
		foreach (int i in new[] { 1, 0 }) {
			Scenes.Get<Toggle>("Sonido").isOn = i == 1;
			Scenes.Get<AudioChanger>("Sonido").SetAudio();
			Assert.Equal(i, PlayerPrefs.GetInt("audioconf"));
			Assert.Equal(i, AudioListener.volume);
		}
	}

	[Fact]
	public void VersionLabel() {
		Application.version = "1.2";
		Load("Menu");
		Assert.Equal("v1.2", Scenes.Get<Text>("Version").text);
	}

	[Fact]
	public void TextFollowsTheSystemLanguage() {
		Load("Menu");
		Assert.Equal("Fly as far as you can", Scenes.Get<Text>("Titulo").text);
		// es-ES's English name is "Spanish (Spain)", whose first word parses to
		// SystemLanguage.Spanish.
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		Load("Menu");
		Assert.Equal("Vuela tan lejos como puedas", Scenes.Get<Text>("Titulo").text);
	}

	[Fact]
	public void MenuNavigation() {
		Load("Menu");
		Menu.Play();
		Assert.Equal("Gameplay", Scene);
		Player antes = Jugador;
		Menu.ResetLevel(0);
		Assert.Equal("Gameplay", Scene);
		Assert.NotSame(antes, Jugador);
		Menu.ExitToMenu();
		Assert.Equal("Menu", Scene);
		Menu.skinselector();
		Assert.Equal("SkinSelector", Scene);
		Menu.ExitGame();
		Assert.True(Application.quit);
	}

	[Fact]
	public void EmptyNameKeepsTheSavedOne() {
		Load("Menu");
		Menu.InpuTextname.text = "Ana";
		Menu.SaveName();
		Menu.InpuTextname.text = "";
		Menu.SaveName();
		Assert.Equal("Ana", PlayerPrefs.GetString("name"));
	}

	[Fact]
	public void CreditsCloseTogetherOnlyWhileShown() {
		Load("Menu");
		// Closing credits that are not shown must leave the background alone.
		Menu.CloseWindowCredits();
		Assert.True(Menu.PanelBG.activeSelf);
		Menu.SeeCredits();
		Assert.True(Menu.PanelCredits.activeSelf);
		Menu.CloseWindowCredits();
		Assert.False(Menu.PanelCredits.activeSelf || Menu.PanelBG.activeSelf);
	}

	[Fact]
	public void GuestWindowClosesWithItsBackgroundAlreadyHidden() {
		Load("Menu");
		VerifyUserPC guest = Scenes.Get<VerifyUserPC>("Manager");
		guest.PanelBG.SetActive(false);
		guest.CerrarVentana();
		Assert.False(guest.UIGuest.activeSelf || guest.PanelBG.activeSelf);
	}

	[Fact]
	public void MenuAdShowsOncePerPassThroughSplash() {
		// Menu loads at about 3 s and the ad follows about a second later; loading Menu directly
		// adds none, and only a new pass through Splash adds the second.
		Scenes.Run(3.1f);
		Assert.Equal(0, StartAppWrapper.splashes);
		Scenes.Run(1.1f);
		Assert.Equal(1, StartAppWrapper.splashes);
		Load("Menu");
		Scenes.Run(1.1f);
		Assert.Equal(1, StartAppWrapper.splashes);
		SceneManager.LoadScene(0);
		Scenes.Run(4.5f);
		Assert.Equal(2, StartAppWrapper.splashes);
		Scenes.Get<GameAds>("Manager").MostrarBanner();
		Assert.True(StartAppWrapper.banner);
		Scenes.Get<GameAds>("Manager").OcultarBanner();
		Assert.False(StartAppWrapper.banner);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void VideoAdPausesUntilItEndsFinishedOrSkipped(bool estado) {
		Scenes.Run(3.2f);
		Load("Gameplay");
		Scenes.Get<GameAds>("Manager").MostrarAd();
		AudioSource musica = GameObject.Find("MusicGameplay(Clone)").GetComponent<AudioSource>();
		Assert.True(musica.mute && AdColony.playing != null);
		// Whether the video finished or was skipped, time and sound must come back.
		AdColony.Close(estado);
		Assert.Equal(1, Time.timeScale);
		Assert.False(musica.mute);
	}

	[Fact]
	public void BackButtonShowsTheExitAdThenQuits() {
		Load("Menu");
		// Released keys last one frame; the first Escape uses up the loaded exit ad, and the
		// second quits.
		Input.released.Add(KeyCode.Escape);
		Scenes.Run(0.05f);
		Assert.False(Application.quit);
		Input.released.Add(KeyCode.Escape);
		Scenes.Run(0.05f);
		Assert.True(Application.quit);
	}

	[Fact]
	public void PlayGamesSignsInLoadsAndReports() {
		Scenes.Run(0.05f);
		Assert.True(PlayGamesPlatform.Instance.activated);
		Assert.Equal(1, Social.localUser.signIns);
		Load("Menu");
		Assert.Single(PlayGamesPlatform.Instance.loaded);
		Score.MostrarPuntuacion();
		Assert.Equal("YOUR_LEADERBOARD_ID", PlayGamesPlatform.Instance.shown);
		Score.desbloquearLogro("logro");
		Assert.Contains("logro", Social.unlocked);
		// Rounded, not truncated: 123.6 gives 124.
		Score.AgregarPuntuacionAndroid(123.6f);
		Assert.Equal(124, PlayGamesPlatform.Instance.reported.Single());
	}

	[Fact]
	public void SignInIsSkippedWhenSignedIn() {
		Social.localUser.authenticated = true;
		Scenes.Run(0.05f);
		Assert.Equal(0, Social.localUser.signIns);
	}

	[Fact]
	public void GameJoltPostsOnceAsGuestOrUser() {
		Load("Menu");
		// Even with failing callbacks, the second post in the same scene is dropped; after Menu
		// reloads with a signed-in user, the post carries that user's name and again only the
		// first counts.
		Scores.ok = false;
		Score.AgregarPuntuacionPC(12, "12.34m", "Ana");
		Score.AgregarPuntuacionPC(13, "13.00m", "Ana");
		Assert.Equal("7: guest Ana 12 12.34m", Scores.posted.Single());
		MonoSingleton<Manager>.Instance.CurrentUser = new User { Name = "Bea" };
		Load("Menu");
		Score.AgregarPuntuacionPC(14, "14.00m", "Ana");
		Score.AgregarPuntuacionPC(15, "15.00m", "Ana");
		Assert.Equal("7: Bea 14 14.00m", Scores.posted.Last());
	}

	[Fact]
	public void PoolPlacesTakesAndKills() {
		Load("Gameplay");
		Pool.CreatePool(new[] { Scenes.Roca }, 1, null);
		// Shown at x 8.33, the stub camera's right screen edge: (800 − 400) × 2 × 5 / 480; with
		// one pooled object, the second call finds none free.
		GameObject roca = Pool.GetObject();
		Assert.Equal("Roca(Clone)", roca.name);
		Assert.True(roca.activeSelf);
		Assert.Equal(8.33f, roca.transform.position.x, 2);
		Assert.Equal(0, roca.transform.position.z);
		Assert.Null(Pool.GetObject());
		// Killing hides it, moves it 20 units right to 28.33, and adds one explosion and one sound
		// at full volume.
		Pool.KillObject(roca, false, true);
		Assert.False(roca.activeSelf);
		Assert.Equal(28.33f, roca.transform.position.x, 2);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Equal("Boom at 1", Pool.EfectsSource.played.Single());
	}

	[Fact]
	public void ClearSceneSoundsOnceAtTheLoweredVolume() {
		Load("Gameplay");
		Take(Scenes.Roca);
		Take(Scenes.Roca);
		// Two objects are cleared, yet there is one explosion sound at ClearSceneVolume; after
		// 0.55 s, past the 0.5 s clip, the source's volume is back to 1.
		Pool.ClearScene();
		Assert.All(Pool.PooledObjects, o => Assert.False(o.activeSelf));
		Assert.Equal("Boom at 0.5", Pool.EfectsSource.played.Single());
		Scenes.Run(0.55f);
		Assert.Equal(1, Pool.EfectsSource.volume);
	}

	[Fact]
	public void TimedShieldDrainsThenEnds() {
		Load("Gameplay");
		Scenes.Touch(Take(Scenes.Escudo));
		Assert.Equal("Pick at 1", Pool.EfectsSource.played.Single());
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Scenes.Run(1);
		Assert.True(PowerUps.Escudoprefab.activeSelf);
		// 0.2 of the bar drains per second: 0.8 after 1 s, empty with the shield off by 5.2 s.
		Assert.Equal(0.8f, PowerUps.powerupbar.fillAmount, 1);
		Scenes.Run(4.2f);
		Assert.False(PowerUps.Escudoprefab.activeSelf);
		Assert.Equal(0, PowerUps.powerupbar.fillAmount);
	}

	[Fact]
	public void InstantKillerEndsTheShieldAndClearsOnce() {
		Load("Gameplay");
		Scenes.Touch(Take(Scenes.Escudo));
		Scenes.Run(1);
		GameObject roca = Take(Scenes.Roca);
		// The Killer hides the shown Roca and ends the shield at once; a Roca shown after it must
		// survive the next second, so the clear happens once.
		Scenes.Touch(Take(Scenes.Killer));
		Assert.False(roca.activeSelf || PowerUps.Escudoprefab.activeSelf);
		Assert.Equal(0, PowerUps.powerupbar.fillAmount);
		Take(Scenes.Roca);
		Scenes.Run(1);
		Assert.Single(Pool.PooledObjects, o => o.activeSelf);
	}

	[Fact]
	public void ACrashEndsTheRunAndPostsTheScore() {
		PlayerPrefs.SetString("name", "Ana");
		Load("Gameplay");
		// Load's frame plus 20 more at 0.5 m gives 10.5 m; the crash stops the distance, Game Jolt
		// gets (int) 10 with "10.50m", and Play Games gets 11, rounded.
		Scenes.Run(1);
		Assert.Equal(10.5f, Jugador.propiedades.distancia, 1);
		Scenes.Touch(Take(Scenes.Roca));
		Scenes.Run(1);
		Assert.Equal(10.5f, Jugador.propiedades.distancia, 1);
		Assert.Equal("7: guest Ana 10 10.50m", Scores.posted.Single());
		Assert.Equal(11, PlayGamesPlatform.Instance.reported.Single());
	}

	[Fact]
	public void TheShieldTakesTheCrash() {
		Load("Gameplay");
		Scenes.Touch(Take(Scenes.Escudo));
		// 0.5 + 1.0 + 10 = 11.5 m a second after the hit, so the shield kept the run going and
		// nothing was posted.
		Scenes.Run(0.1f);
		GameObject roca = Take(Scenes.Roca);
		Scenes.Touch(roca);
		Scenes.Run(1);
		Assert.False(roca.activeSelf);
		Assert.Equal(11.5f, Jugador.propiedades.distancia, 1);
		Assert.Empty(Scores.posted);
	}

	[Fact]
	public void SharingPicksTheAppAndTheLanguage() {
		Load("Gameplay");
		// 0.50 m after Load's frame; without the app the web address keeps the spaces, while with
		// the app and Spanish the app link encodes them as %20.
		Scenes.Get<Sharing>("Player").Feed();
		Assert.Equal("http://twitter.com/?status=I flew 0.50m in the endless flyer", Application.url);
		AndroidJavaObject.installed.Add("com.twitter.android");
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		Scenes.Get<Sharing>("Player").Feed();
		Assert.Equal("twitter://post?message=Vole%200.50m%20en%20el%20vuelo%20sin%20fin", Application.url);
	}

	[Fact]
	public void ChosenSkinIsWornInTheNextGame() {
		Load("SkinSelector");
		Scenes.Get<SkinSelector>("Manager").setMaterial(2);
		Assert.Equal("Gold", Scenes.Get<MeshRenderer>("Preview").material.name);
		Assert.Contains("YOUR_ACHIEVEMENT_ID", Social.unlocked);
		Load("Gameplay");
		Assert.Equal("Gold", Scenes.Get<MeshRenderer>("Player").material.name);
	}

	[Fact]
	public void PreviewSpinsTurnsAgainstADragAndHolds() {
		Load("SkinSelector");
		Transform preview = GameObject.Find("Preview").transform;
		// 0.5 after one frame at LowSpeed 10; a 10 px drag turns it −20 over 1 s with no spin, a
		// still finger holds it, and EnterButtun brings back the spin of +10 per second.
		Assert.Equal(0.5f, preview.eulerAngles.y, 2);
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) });
		Scenes.Run(1);
		Assert.Equal(-19.5f, preview.eulerAngles.y, 2);
		Input.touches[0] = new Touch { phase = TouchPhase.Stationary };
		Scenes.Run(1);
		Assert.Equal(-19.5f, preview.eulerAngles.y, 2);
		preview.GetComponent<SkinPreviewRotation>().EnterButtun();
		Scenes.Run(1);
		Input.touches.Clear();
		Assert.Equal(-9.5f, preview.eulerAngles.y, 2);
	}
}
