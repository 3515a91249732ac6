/// <summary>
/// Base for leaderboard services. Subclasses implement Post and Show and report outcomes by calling
/// the protected Notify methods. Each Notify method raises its event with this leaderboard as the
/// argument and does nothing when no handler is attached. Subclasses may report at once or from
/// later callbacks.
/// </summary>
public abstract class Leaderboard : Creatable
{
	#region Events
	public event System.Action<Leaderboard> onPostSuccess;
	public event System.Action<Leaderboard> onPostFailed;
	public event System.Action<Leaderboard> onLeaderboardsShowFailed;    
	public event System.Action<Leaderboard> onLeaderboardsShowSuccess;
	#endregion
	
	#region Abstract
	public abstract void Post(Level.Type level, float score);
	public abstract void Show();
	#endregion
	
	#region CustomMethods
	protected void NotifyPostFailed()
	{
		if(onPostFailed != null)
		{
			onPostFailed(this);
		}
	}

	protected void NotifyPostSuccess()
	{
		if(onPostSuccess != null)
		{
			onPostSuccess(this);
		}
	}
	
	protected void NotifyShowFailed()
	{
		if(onLeaderboardsShowFailed != null)
		{
			onLeaderboardsShowFailed(this);
		}
	}

	protected void NotifyShowSuccess()
	{
		if(onLeaderboardsShowSuccess != null)
		{
			onLeaderboardsShowSuccess(this);
		}
	}
	#endregion
}
