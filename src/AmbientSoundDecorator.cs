/*
 * Sends the inherited pause flag to ambient sound, in place of the game's pause.
 */
using UnityEngine;

public class AmbientSoundDecorator : GamePauseDecorator
{	
	protected override void Job (MenuController mc)
	{
		AmbientSound.pause = pause;
	}
}
