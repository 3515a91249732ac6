/*
 * Sets the game's pause state from the inspector flag.
 */
using UnityEngine;

public class GamePauseDecorator : Decorator
{	
	public bool pause = false;
	
	protected override void Job (MenuController mc)
	{
		Game.current.pause = pause;
	}
}
