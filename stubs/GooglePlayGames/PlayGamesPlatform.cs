// Stand-in for the games-service plugin's platform: a local player, scores and achievements kept in memory and logged, saved games as local files.
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }

		PlayGamesClientConfiguration konfiguracija;
		SavedGameClient sacuvaneIgre = new SavedGameClient();

		/// <summary>
		/// As in the plugin, only the first call counts, so sign-in and records last across scenes.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			if (Instance == null)
			{
				Instance = new PlayGamesPlatform { konfiguracija = config };
			}
		}

		public static PlayGamesPlatform Activate()
		{
			InitializeInstance(new PlayGamesClientConfiguration());
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>
		/// Null unless the configuration enabled saved games.
		/// </summary>
		public SavedGameClient SavedGame
		{
			get { return konfiguracija.EnableSavedGames ? sacuvaneIgre : null; }
		}

		public void SignOut()
		{
			korisnik.authenticated = false;
			Debug.Log("PlayGames: " + korisnik.userName + " signed out");
		}

		/// <summary>
		/// No UI: logs the board with the best score recorded on it.
		/// </summary>
		public void ShowLeaderboardUI(string leaderboardId)
		{
			long skor;
			Debug.Log("PlayGames leaderboard " + leaderboardId + ": " + (rezultati.TryGetValue(leaderboardId, out skor) ? skor.ToString() : "no score"));
		}
	}
}
