using UnityEngine;

public class Game : MonoBehaviour
{
	static Game game;
	
	public static Game current
	{
		get
		{
			if(game == null)
				game = GameObject.FindObjectOfType(typeof(Game)) as Game;
			
			if(game == null)
				game = new GameObject("Game").AddComponent<Game>();
			
			return game;
		}
	}
	
	// Menus pause with timeScale 0; their timers run on real time.
	public bool pause
	{
		get { return Time.timeScale == 0; }
		set { Time.timeScale = value ? 0 : 1; }
	}
	
	public bool mute
	{
		get { return PlayerPrefs.GetInt(Constants.MUTE, 0) == 1; }
		set
		{
			PlayerPrefs.SetInt(Constants.MUTE, value ? 1 : 0);
			AudioListener.volume = value ? 0 : 1;
		}
	}
	
	public bool vibration
	{
		get { return PlayerPrefs.GetInt(Constants.VIBRATION, 1) == 1; }
		set { PlayerPrefs.SetInt(Constants.VIBRATION, value ? 1 : 0); }
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
		mute = mute;
	}
	
	// A level left from a paused menu must not start frozen.
	void OnLevelWasLoaded()
	{
		pause = false;
	}
}
