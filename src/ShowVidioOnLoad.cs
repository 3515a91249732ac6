/*
 * Unless the level is being resumed, plays the final video full screen and mutes the game for a
 * set time. When the timer runs out, the component removes itself, and OnDestroy restores the mute
 * setting captured in Awake.
 */
using UnityEngine;

public class ShowVidioOnLoad : MonoBehaviour {

	public float time = 27f;
	private string videoName = "Scene_Final.mp4";
	private bool mute;

	private void Awake()
	{
		// Captured before muting, so the player's own setting is what OnDestroy restores.
		mute = Game.current.mute;
		if (Level.current.param != Level.Param.Resume)
		{
			Handheld.PlayFullScreenMovie (videoName, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
			Game.current.mute = true;
			ClockTimer timer = Timer.Create<ClockTimer>(gameObject);
			timer.SetTime(time);
			timer.OnTimeIsUp += delegate(Timer t) {
				t.Stop();
				Destroy(this);
			};
		}
		else
		{
			Destroy(this);
		}
	}

	private void OnDestroy()
	{
		Game.current.mute = mute;
	}
}
