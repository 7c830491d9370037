// Stand-ins for the ad services (StartApp, AdColony) and the sign-in and leaderboard services (Google Play
// Games, Game Jolt), not their SDKs: they record what the game asked, so a run can read it.
using System;
using System.Collections.Generic;

namespace StartApp {
	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { BOTTOM }
		public static int splashes;
		public static bool banner, exitAd;
		public static void showSplash() { splashes++; }
		public static void addBanner(BannerType type, BannerPosition position) { banner = true; }
		public static void removeBanner(BannerPosition position) { banner = false; }
		public static void loadAd() { exitAd = true; }
		// True while a loaded exit ad shows; it shows once.
		public static bool onBackPressed(string gameObjectName) {
			bool shows = exitAd;
			exitAd = false;
			return shows;
		}
	}
}

public static class AdColony {
	public static Action<bool> OnVideoFinished;
	public static string[] zones = { };
	public static string playing;
	public static void Configure(string options, string appId, params string[] zoneIds) { zones = zoneIds; }
	public static bool IsVideoAvailable(string zoneId) => Array.IndexOf(zones, zoneId) >= 0;
	public static void ShowVideoAd(string zoneId) { playing = zoneId; }
	// The viewer closes the video; the answer is what the service reports.
	public static void Close(bool finished) {
		playing = null;
		OnVideoFinished(finished);
	}
}

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		public BasicApi.PlayGamesClientConfiguration config;
		public bool activated;
		public string shown;
		public List<string> loaded = new List<string>();
		public List<long> reported = new List<long>();
		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config) { Instance.config = config; }
		public static void Activate() { Instance.activated = true; }
		public void LoadScores(string leaderboardId, Action<long[]> done) {
			loaded.Add(leaderboardId);
			done(reported.ToArray());
		}
		public void ShowLeaderboardUI(string leaderboardId) { shown = leaderboardId; }
		/// <summary>
		/// Calls back at once with success; the real Play Games client reports to the server and
		/// calls back later.
		/// </summary>
		public void ReportScore(long score, string leaderboardId, Action<bool> done) {
			reported.Add(score);
			done(true);
		}
	}
}

namespace GameJolt.API.Core {
	public class MonoSingleton<T> where T : new() {
		public static T Instance = new T();
	}
}

namespace GameJolt.API {
	public class User {
		public string Name;
	}

	public class Manager {
		public User CurrentUser;
	}

	public static class Scores {
		public static List<string> posted = new List<string>();
		public static bool ok = true;
		/// <summary>
		/// Records the post and calls back at once with the fixed ok; the real Game Jolt API posts
		/// over the network and answers later.
		/// </summary>
		public static void Add(int score, string text, int tableId, string extraData, Action<bool> done) {
			posted.Add(tableId + ": " + Core.MonoSingleton<Manager>.Instance.CurrentUser.Name + " " + score + " " + text);
			done(ok);
		}
		public static void Add(int score, string text, string guestName, int tableId, string extraData, Action<bool> done) {
			posted.Add(tableId + ": guest " + guestName + " " + score + " " + text);
			done(ok);
		}
	}
}
