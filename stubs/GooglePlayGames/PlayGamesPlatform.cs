// Stand-in for Google Play Games: a local player signs in at once, as on a phone with an account;
// the leaderboard, achievements and reported progress print a line.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine("signed in");
				callback(true);
			}
		}

		readonly LocalUser user = new LocalUser();
		public ILocalUser localUser { get { return user; } }

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public void SignOut()
		{
			user.authenticated = false;
			Console.WriteLine("signed out");
		}

		public void ShowLeaderboardUI() { Console.WriteLine("leaderboard shown"); }

		public void ShowAchievementsUI() { Console.WriteLine("achievements shown"); }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("achievement " + achievementID + " " + progress);
			callback(true);
		}
	}
}
