// Stand-in for the platform services the scripts call: a real ICMP Ping, the sign-in and
// leaderboard service (Social), the ad service, the navigation agent and the Play Games plug-in.
// None of them reaches a remote service.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A real ICMP echo, sent and waited for (a second at most) when the Ping is made; time is
	/// the round trip in milliseconds, -1 without a reply.</summary>
	public class Ping
	{
		public bool isDone { get; private set; }
		public int time { get; private set; } = -1;

		public Ping(string address)
		{
			try
			{
				using (System.Net.NetworkInformation.Ping echo = new System.Net.NetworkInformation.Ping())
				{
					System.Net.NetworkInformation.PingReply reply = echo.Send(address, 1000);
					isDone = reply.Status == System.Net.NetworkInformation.IPStatus.Success;
					if (isDone)
						time = (int)reply.RoundtripTime;
				}
			}
			catch (Exception)
			{
				isDone = false;
			}
		}
	}

	/// <summary>Sign-in and leaderboards: signs in as this machine's user and keeps each board's last score.</summary>
	public static class Social
	{
		static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
		public static SocialPlatforms.LocalUser localUser { get; } = new SocialPlatforms.LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			lock (boards)
				boards[board] = score;
			Console.WriteLine("leaderboard " + board + ": " + score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			lock (boards)
				foreach (KeyValuePair<string, long> board in boards)
					Console.WriteLine("leaderboard " + board.Key + ": " + board.Value);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public string userName { get; private set; }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			userName = Environment.UserName;
			authenticated = true;
			callback(true);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>Ad service stand-in: once initialised an ad is ready, and it plays through.</summary>
	public static class Advertisement
	{
		static bool initialized;
		/// <summary>True unless a test sets it false.</summary>
		public static bool isSupported = true;

		internal static void Reset()
		{
			initialized = false;
			isSupported = true;
		}

		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show(string placementId, ShowOptions options) { options.resultCallback(ShowResult.Finished); }
	}
}

namespace UnityEngine.AI
{
	/// <summary>No navigation mesh: each frame the agent moves its object straight toward the destination at speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 destination;
		public float speed;
		public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal override void Tick()
		{
			float left = remainingDistance, move = speed * Time.deltaTime;
			transform.position = move >= left ? destination : transform.position + (destination - transform.position) * (move / left);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts only name this namespace.</summary>
	public static class SceneManager { }
}

namespace GooglePlayGames
{
	/// <summary>Play Games plug-in stand-in.</summary>
	public static class PlayGamesPlatform
	{
		public static void Activate() { }
	}

	public class PlayGamesUserProfile
	{
		public PlayGamesUserProfile(string displayName, string playerId, string avatarUrl) { }
	}
}

namespace GooglePlayGames.BasicApi
{
	/// <summary>Success values lie above zero, failures below.</summary>
	public enum ResponseStatus { Success = 1, InternalError = -1 }
}
