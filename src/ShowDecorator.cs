/*
 * Shows or hides the controller's current layer according to the flag.
 */
using UnityEngine;

public class ShowDecorator : Decorator
{
	public bool show;
	
	protected override void Job (MenuController mc)
	{
		mc.uilCurrent.show = show;
	}
}
