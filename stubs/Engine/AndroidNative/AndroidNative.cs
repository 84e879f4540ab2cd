// Stand-in for the Android native plugin's Google Play games services and utilities: the
// connection, leaderboards and achievements are kept in memory and printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GPConnectionState { STATE_CONNECTED, STATE_DISCONNECTED }

public class SA_Singleton<T> where T : class, new()
{
	static T _instance;

	public static T Instance { get { return _instance ?? (_instance = new T()); } }

	// A plain object here, never destroyed.
	public static bool IsDestroyed { get { return false; } }
}

public static class SA_StatusBar
{
	static string _text;

	public static string text { get { return _text; } set { _text = value; Console.WriteLine("status " + value); } }
}

public static class AndroidNativeUtility
{
	public static void OpenAppRatingPage(string url) { Application.OpenURL(url); }
}

public class GooglePlayConnection
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
	public static event Action ActionPlayerConnected = delegate {};
	public static event Action ActionPlayerDisconnected = delegate {};

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		ActionPlayerConnected();
	}

	public void disconnect()
	{
		state = GPConnectionState.STATE_DISCONNECTED;
		ActionPlayerDisconnected();
	}
}

public class GooglePlayManager
{
	readonly Dictionary<string, long> _scores = new Dictionary<string, long>();
	readonly List<string> _achievements = new List<string>();

	// Each board keeps its best score.
	public void SubmitScore(string leaderboardName, long score)
	{
		long _best;
		if (!_scores.TryGetValue(leaderboardName, out _best) || score > _best) _scores[leaderboardName] = score;
	}

	public void ShowLeaderBoardsUI()
	{
		foreach (string board in _scores.Keys) showLeaderBoard(board);
	}

	public void showLeaderBoard(string leaderboardName)
	{
		long _best;
		_scores.TryGetValue(leaderboardName, out _best);
		Console.WriteLine("leaderboard " + leaderboardName + ": " + _best);
	}

	public void UnlockAchievement(string achievementName) { _achievements.Add(achievementName); }

	public void ShowAchievementsUI() { Console.WriteLine("achievements: " + string.Join(", ", _achievements.Distinct())); }
}
