/*
 * Posts scores to and shows leaderboards on Game Center through the Leaderboard interface. Auth,
 * Post and Show share one hasJob flag, so only one operation runs at a time, and a call made while
 * the flag is set fails at once with the busy message. Each operation subscribes its handlers to
 * GameCenterManager's static sign-in events. It then fails, proceeds directly if the player is
 * already signed in, or requests sign-in and waits for an event. Handlers unsubscribe themselves,
 * those for Post and Show report through the base class notifications, and OnDestroy removes every
 * subscription.
 */
using UnityEngine;

public class GameCenterAdapter : Leaderboard
{
	/// <summary>
	/// Null when itemSuffixes has no entry for the current runtime type; names then stay unchanged,
	/// because concatenating null adds nothing.
	/// </summary>
	private string leaderboardSuffix
	{
		get
		{
			return Constants.GetDataFromPairArray<RuntimeAppInfo.Type, string>(
				Constants.current.itemSuffixes, 
				RuntimeAppInfo.current.type);
		}
	}

	#region Constants
	private const string UNAVAILABLE = "unavailable";
	private const string BUSY = "service busy";
	#endregion
	
	#region Types
	/// <summary>
	/// Post casts a Level.Type straight to this enum, so each level's numeric value must equal its
	/// member here, and the members start at 2. The member's name becomes the leaderboard category.
	/// </summary>
	public enum Type { lagoon = 2, 
						shallowwater,
						deepwater,
						icewater,
						dino,
						highscores };
	#endregion

	#region Variables
	private GameCenterManager gameCenterManagerCache;
	private long score;
	private Type type;
	/// <summary>
	/// Set while a sign-in, score report or leaderboard display is pending. Every completion
	/// handler clears it except the one that starts the score report.
	/// </summary>
	private bool hasJob;
	#endregion
	
	#region CustomMethods
	/// <summary>
	/// The GameCenterManager events are static, so any handlers left subscribed would keep pointing
	/// at this destroyed object.
	/// </summary>
	private void OnDestroy()
	{
		UnregisterPlayerAuth();
		UnregisterPlayerAuthForShowLeaderboards();
		UnregisterPlayerAuthForPostScore();
		UnregisterPostScore();
	}
	
	/// <summary>
	/// Reuses a GameCenterManager from the scene or creates one, then starts sign-in right away.
	/// </summary>
	protected override void OnCreate()
	{
		if(gameCenterManagerCache == null)
		{
			gameCenterManagerCache = (GameCenterManager)GameObject.FindObjectOfType(typeof(GameCenterManager));
		}

		if(gameCenterManagerCache == null)
		{
			gameCenterManagerCache = new GameObject("GameCenter").AddComponent<GameCenterManager>();
		}

		DontDestroyOnLoad(this);
		Auth();
	}

	public void Auth()
	{
		RegisterPlayerAuth();
		// The failure handler clears hasJob and unsubscribes, including the handlers just added,
		// so the flag has to be set again for the job still running.
		if(hasJob)
		{
			OnPlayerAuthFailed(BUSY);
			// The pending job goes on.
			hasJob = true;
			return;
		}

		hasJob = true;

		if(!GameCenterBinding.isGameCenterAvailable())
		{
			OnPlayerAuthFailed(UNAVAILABLE);
		}
		else if(GameCenterBinding.isPlayerAuthenticated())
		{
			OnPlayerAuth();
		}				
		else
		{
			GameCenterBinding.authenticateLocalPlayer();
		}
	}
	
	public override void Post(Level.Type level, float score)
	{
		RegisterPlayerAuthForPostScore();
		
		if(hasJob)
		{
			OnPlayerAuthForPostScoreFailed(BUSY);
			// The pending job goes on.
			hasJob = true;
			return;
		}
		
		// The score is floored before the cast to long, so 123.9 is reported as 123.
		this.score = Mathf.FloorToInt(score);
		this.type = (Type)level;
		
		hasJob = true;
		
		if(!GameCenterBinding.isGameCenterAvailable())
		{
			OnPlayerAuthForPostScoreFailed(UNAVAILABLE);
		}
		else if(GameCenterBinding.isPlayerAuthenticated())
		{
			OnPlayerAuthForPostScoreSuccess();
		}				
		else
		{
			GameCenterBinding.authenticateLocalPlayer();
		}
	}
	
	public override void Show()
	{
		RegisterPlayerAuthForShowLeaderboards();
		if(hasJob)
		{
			OnPlayerAuthForShowLeaderboardsFail(BUSY);
			// The pending job goes on.
			hasJob = true;
			return;
		}
		
		hasJob = true;
		
		if(!GameCenterBinding.isGameCenterAvailable())
		{
			OnPlayerAuthForShowLeaderboardsFail(UNAVAILABLE);
		}
		else if(GameCenterBinding.isPlayerAuthenticated())
		{
			OnPlayerAuthForShowLeaderboardsSuccess();
		}				
		else
		{
			GameCenterBinding.authenticateLocalPlayer();
		}
	}
	
	private string GetFullLeaderboardName(string leaderboardName)
	{
		return leaderboardName + leaderboardSuffix;
	}
	
	#region PlayerAuth
	private void RegisterPlayerAuth()
	{
		GameCenterManager.playerAuthenticated += OnPlayerAuth;
		GameCenterManager.playerFailedToAuthenticate += OnPlayerAuthFailed;		
	}
	
	private void UnregisterPlayerAuth()
	{
		GameCenterManager.playerAuthenticated -= OnPlayerAuth;
		GameCenterManager.playerFailedToAuthenticate -= OnPlayerAuthFailed;
	}
	
	private void OnPlayerAuth()
	{
		hasJob = false;
		
		UnregisterPlayerAuth();
	}

	private void OnPlayerAuthFailed(string error)
	{
		Debug.Log(error);
		hasJob = false;
		UnregisterPlayerAuth();
	}		
	#endregion
	
	#region ShowLeaderboards
	private void RegisterPlayerAuthForShowLeaderboards()
	{
		GameCenterManager.playerAuthenticated += OnPlayerAuthForShowLeaderboardsSuccess;
		GameCenterManager.playerFailedToAuthenticate += OnPlayerAuthForShowLeaderboardsFail;
	}
	
	private void UnregisterPlayerAuthForShowLeaderboards()
	{
		GameCenterManager.playerAuthenticated -= OnPlayerAuthForShowLeaderboardsSuccess;
		GameCenterManager.playerFailedToAuthenticate -= OnPlayerAuthForShowLeaderboardsFail;
	}
	
	private void OnPlayerAuthForShowLeaderboardsSuccess()
	{
		// Opens the all-time view of the highscores category with the runtime suffix added; with
		// suffix S the category is highscoresS.
		GameCenterBinding.showLeaderboardWithTimeScopeAndCategory(GameCenterLeaderboardTimeScope.AllTime, 
			GetFullLeaderboardName(Type.highscores.ToString()));
		hasJob = false;
		
		UnregisterPlayerAuthForShowLeaderboards();
		NotifyShowSuccess();
	}

	private void OnPlayerAuthForShowLeaderboardsFail(string error)
	{
		Debug.Log(error);
		hasJob = false;

		UnregisterPlayerAuthForShowLeaderboards();			
		NotifyShowFailed();
	}
	#endregion
	
	#region PostScore
	private void RegisterPlayerAuthForPostScore()
	{
		GameCenterManager.playerAuthenticated += OnPlayerAuthForPostScoreSuccess;
		GameCenterManager.playerFailedToAuthenticate += OnPlayerAuthForPostScoreFailed;
	}
	
	private void UnregisterPlayerAuthForPostScore()
	{
		GameCenterManager.playerAuthenticated -= OnPlayerAuthForPostScoreSuccess;
		GameCenterManager.playerFailedToAuthenticate -= OnPlayerAuthForPostScoreFailed;
	}
	
	private void RegisterPostScore()
	{
		GameCenterManager.reportScoreFailed += OnPostScoreFailed;
		GameCenterManager.reportScoreFinished += OnPostScoreSuccess;
	}
	
	private void UnregisterPostScore()
	{
		GameCenterManager.reportScoreFailed -= OnPostScoreFailed;
		GameCenterManager.reportScoreFinished -= OnPostScoreSuccess;
	}
	
	/// <summary>
	/// Swaps the sign-in handlers for report handlers before reporting. hasJob stays set until the
	/// report finishes or fails.
	/// </summary>
	private void OnPlayerAuthForPostScoreSuccess()
	{
		UnregisterPlayerAuthForPostScore();
		RegisterPostScore();
		
		GameCenterBinding.reportScore(score, GetFullLeaderboardName(type.ToString()));
	}
	
	private void OnPlayerAuthForPostScoreFailed(string error)
	{
		Debug.Log(error);
		hasJob = false;
	
		UnregisterPlayerAuthForPostScore();
		NotifyPostFailed();
	}
	
	private void OnPostScoreSuccess(string message)
	{
		Debug.Log(message);
		hasJob = false;
	
		UnregisterPostScore();
		NotifyPostSuccess();
	}
	
	private void OnPostScoreFailed(string error)
	{
		Debug.Log(error);
		hasJob = false;
		
		UnregisterPostScore();
		NotifyPostFailed();		
	}
	
	#endregion
	#endregion	
}
