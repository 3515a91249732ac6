/*
 * Makes the controller's current layer visible, then fades it in over the delay.
 */
using UnityEngine;

public class FadeInDecorator : Decorator
{
	public float delay = 0.1f;
	
	protected override void Job (MenuController mc)
	{
		mc.uilCurrent.show = true;
		UIFade.FadeIn(mc.uilCurrent, delay);
	}
}
