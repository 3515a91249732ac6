/*
 * Keeps the best result per level, keyed by the level name. The results are read from one
 * PlayerPrefs string when created and written back on destroy. Each record is count, weight and
 * level number joined by ';', and records are joined by ':'. Posting keeps the higher weight, and
 * on equal weight the lower count. The leaderboard wraps the same dictionary, so its deletions are
 * saved too.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalPublisher : Publisher {

	private const string LOCAL_STATISTIC = "Highscore";
	private const string CHAR_ITEM_SEPARATOR = ":";
	private const string CHAR_INFO_SEPARATOR = ";";

	public LocalLeaderboard GetLeaderboard()
	{
		// Passes the live dictionary, so the leaderboard sees later posts and its Delete changes
		// what is written.
		return new LocalLeaderboard(results);
	}

	public override void PostResult(Statistic.Result result)
	{
		AddResult(result.location, result, results);
	}

	/// <summary>
	/// Example: a stored weight of 5 with count 3 is replaced by weight 5 with count 2, or by
	/// weight 6, but not by weight 4.
	/// </summary>
	private void AddResult(Level.Type currentLevel, Statistic.Result result, Dictionary<string, Statistic.Result> results)
	{
		string levelKey = currentLevel.ToString();																				
		if (!results.ContainsKey(levelKey))
		{
			results.Add(levelKey, result);
		}
		else
		{
			if (results[levelKey].weight < result.weight) results[levelKey] = result;
			else if (results[levelKey].weight == result.weight && results[levelKey].count > result.count) results[levelKey] = result;
		}
	}

	/// <summary>
	/// Filled by OnCreate; posting and writing use it afterwards.
	/// </summary>
	private Dictionary<string, Statistic.Result> results;

	private Dictionary<string, Statistic.Result> ReadResults()
	{
		// A missing key yields an empty string, which splits into one empty item that fails the
		// three-field check.
		string[] items = PlayerPrefs.GetString(LOCAL_STATISTIC, string.Empty).Split(CHAR_ITEM_SEPARATOR[0]);
		Dictionary<string, Statistic.Result> result = new Dictionary<string, Statistic.Result>();
		foreach (string item in items)
		{
			string[] info = item.Split(CHAR_INFO_SEPARATOR[0]);
			// Records without exactly three fields are skipped. A non-numeric field makes Parse
			// throw.
			if (info.Length != 3) continue;
			Statistic.Result localResult = new Statistic.Result(int.Parse(info[0]), float.Parse(info[1]), (Level.Type)int.Parse(info[2]));
			result.Add(localResult.location.ToString(), localResult);
		}
		return result;
	}

	public class LocalLeaderboard 
	{
		private Dictionary<string, Statistic.Result> results;
		public LocalLeaderboard(Dictionary<string, Statistic.Result> results)
		{
			this.results = results;
		}

		public int length { get { return results.Count; } }

		/// <summary>
		/// Returns null for a level with no stored result.
		/// </summary>
		public Statistic.Result Get(Level.Type level)
		{
			return results.ContainsKey(level.ToString())? results[level.ToString()]:null;
		}

		public Statistic.Result[] GetAll()
		{
			List<Statistic.Result> list = new List<Statistic.Result>(results.Values);
			return list.ToArray();
		}
		
		public void Delete(Statistic.Result result)
		{
			results.Remove(result.location.ToString());
		}
	}

	private void OnDestroy()
	{
		WriteResults(results);
	}

	private void WriteResults(Dictionary<string, Statistic.Result> results)
	{
		// With no results, the key is deleted rather than stored empty.
		if (results.Count == 0) 
		{
			PlayerPrefs.DeleteKey(LOCAL_STATISTIC);
			return;
		}
		string openResults = string.Empty;
		foreach (KeyValuePair<string, Statistic.Result> pair in results)
		{
			openResults += pair.Value.count + CHAR_INFO_SEPARATOR
				+ pair.Value.weight + CHAR_INFO_SEPARATOR
				+ (int)pair.Value.location + CHAR_ITEM_SEPARATOR;
		}
		// Drops the last ':'. Example: two levels give "3;5;0:2;7;1".
		openResults = openResults.Remove(openResults.Length-CHAR_ITEM_SEPARATOR.Length);
		PlayerPrefs.SetString(LOCAL_STATISTIC, openResults);
	}
	
	protected override void OnCreate()
	{
		results = ReadResults();
	}
}
