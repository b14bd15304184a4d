// Stand-in for UnityEngine.Social and the UnityEngine.SocialPlatforms types: by default a local platform whose player always signs in, with scores and achievements kept in memory and logged.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
	}

	/// <summary>
	/// Keeps the best score of each board and the progress of each achievement.
	/// </summary>
	public class Local : ISocialPlatform
	{
		protected LocalUser korisnik = new LocalUser();
		protected Dictionary<string, long> rezultati = new Dictionary<string, long>();
		protected Dictionary<string, double> dostignuca = new Dictionary<string, double>();

		public ILocalUser localUser
		{
			get { return korisnik; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			dostignuca[achievementID] = progress;
			Debug.Log("Social achievement " + achievementID + ": " + progress + "%");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long najbolji;
			if (!rezultati.TryGetValue(board, out najbolji) || score > najbolji)
			{
				rezultati[board] = score;
			}
			Debug.Log("Social score " + score + " on " + board + ", best " + rezultati[board]);
			callback(true);
		}
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class LocalUser : ILocalUser
	{
		public string userName
		{
			get { return "Local player"; }
		}

		public string id
		{
			get { return "0"; }
		}

		public bool authenticated { get; set; }

		/// <summary>
		/// Always succeeds at once.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			// Unity's LocalUser.Authenticate passes the request to the active platform; this stub
			// sets the flag itself, so a platform put in Social.Active has no say in sign-in, and
			// the callback always gets true.
			authenticated = true;
			Debug.Log("Social: " + userName + " signed in");
			callback(true);
		}
	}
}
