// Stands in for the OpenFeint Android plugin: online, every score is kept in scores, every board shown in shown.
using System.Collections.Generic;

public static class OpenFeint
{
	// A field, so that a test can take the service off line.
	public static bool isOnline = true;
	public static List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
	public static List<string> shown = new List<string>();

	public static void Init(string name, string key, string secret, string id, int flags)
	{
	}

	public static void SubmitHighScore(int score, string text, string leaderboardId, bool flag)
	{
		scores.Add(new KeyValuePair<string, int>(leaderboardId, score));
	}

	public static void LaunchDashboardWithLeaderboardID(string leaderboardId)
	{
		shown.Add(leaderboardId);
	}
}
