/*
 * Implements Leaderboard on OpenFeint. It initializes the service with per-build parameters at
 * creation and reports success as soon as the calls are issued, without waiting for a result.
 */
using UnityEngine;

public class OpenFeintAndroidAdapter : Leaderboard
{	
	protected override void OnCreate()
	{
		// If openfeintParams has no entry for the current runtime type, param is null and reading
		// its fields throws.
		Constants.OpenFeintParams param = Constants.GetDataFromPairArray<RuntimeAppInfo.Type, Constants.OpenFeintParams>(
			Constants.current.openfeintParams,
			RuntimeAppInfo.current.type);

		OpenFeint.Init(param.name, param.key, param.secret, param.id, 0);
		
		DontDestroyOnLoad(this);
	}
	
	public override void Post(Level.Type level, float score)
	{
		if(!OpenFeint.isOnline) 
		{
			NotifyPostFailed();
			return;
		}

		// Each score, floored to an int, goes to the level's own leaderboard and to the shared
		// one.
		OpenFeint.SubmitHighScore(Mathf.FloorToInt(score),
			string.Empty, 
			Constants.GetDataFromPairArray<Level.Type, string>(Constants.current.openFeintLeaderboards, level),
			true);

		OpenFeint.SubmitHighScore(Mathf.FloorToInt(score),
			string.Empty, 
			Constants.current.openFeintHighScoresLeaderboard,
			true);

		NotifyPostSuccess();       
	}
	
	public override void Show()
	{	
		if(!OpenFeint.isOnline) 
		{
			NotifyShowFailed();
			return;
		}

		OpenFeint.LaunchDashboardWithLeaderboardID(Constants.current.openFeintHighScoresLeaderboard);
		NotifyShowSuccess();
	}
}
