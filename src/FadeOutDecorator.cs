/*
 * Fades out the controller's current layer over the fade time.
 */
using UnityEngine;

public class FadeOutDecorator : Decorator
{
	public float fadeTime = 0.1f;
	
	protected override void Job (MenuController mc)
	{
		UIFade.FadeOut(mc.uilCurrent, fadeTime);
	}
}
