// Stands in for the Game Center plugin (manager, binding, time scope): the local player is signed in,
// every score is kept in scores and reported as done.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GameCenterLeaderboardTimeScope { AllTime }

public class GameCenterManager : MonoBehaviour
{
	// Fields, not events, so that the binding (and a test) can raise them.
	public static Action playerAuthenticated;
	public static Action<string> playerFailedToAuthenticate;
	public static Action<string> reportScoreFinished;
	public static Action<string> reportScoreFailed;
}

public static class GameCenterBinding
{
	public static List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();
	public static List<string> shown = new List<string>();

	public static bool isGameCenterAvailable()
	{
		return true;
	}

	public static bool isPlayerAuthenticated()
	{
		return true;
	}

	public static void authenticateLocalPlayer()
	{
		if(GameCenterManager.playerAuthenticated != null) GameCenterManager.playerAuthenticated();
	}

	public static void showLeaderboardWithTimeScopeAndCategory(GameCenterLeaderboardTimeScope timeScope, string category)
	{
		shown.Add(category);
	}

	public static void reportScore(long score, string category)
	{
		scores.Add(new KeyValuePair<string, long>(category, score));
		if(GameCenterManager.reportScoreFinished != null) GameCenterManager.reportScoreFinished(category);
	}
}
