using UnityEngine;

public static class Keyboard
{
	// Pins the screen to the game's orientation (the first five values match).
	public static void fix()
	{
		Screen.orientation = (ScreenOrientation)Constants.current.defaultOrientation;
	}
}
