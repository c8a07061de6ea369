// Stand-in for the Google Play Games plugin: sign-in always succeeds (there is no sign-in service),
// the leaderboard keeps the reported scores per board, and showing it prints the board.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly LocalUser user = new LocalUser();
		readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

		public static PlayGamesPlatform Instance => instance ?? (instance = new PlayGamesPlatform());
		public ILocalUser localUser => user;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback, bool silent) => user.Authenticate(callback);

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback?.Invoke(false);
				return;
			}
			if (!boards.ContainsKey(board))
				boards[board] = new List<long>();
			// Keeps every reported score, where the service keeps only each player's best.
			boards[board].Add(score);
			Console.WriteLine("Leaderboard " + board + ": reported " + score);
			callback?.Invoke(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			List<long> scores = boards.TryGetValue(board, out List<long> s) ? s : new List<long>();
			Console.WriteLine("Leaderboard " + board + ": " + (scores.Count == 0 ? "no scores" : string.Join(", ", scores.OrderByDescending(x => x))));
		}

		class LocalUser : ILocalUser
		{
			bool signedIn;
			public bool authenticated => signedIn;
			public string userName => signedIn ? "Player" : "";

			public void Authenticate(Action<bool> callback)
			{
				signedIn = true;
				Console.WriteLine("Play Games: signed in");
				callback(true);
			}
		}
	}
}
