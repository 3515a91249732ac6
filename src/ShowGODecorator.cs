/*
 * Shows or hides the listed objects, but only when the controller delegates to the configured
 * target.
 */
using UnityEngine;

public class ShowGODecorator : Decorator
{
	public bool show;
	
	public GOLocalization[] goes;
	
	public MenuController delegated;
	
	protected override void Job (MenuController mc)
	{
		if(mc.delegateController.GetInstanceID() == delegated.GetInstanceID())
			foreach(var go in goes)
				go.show = show;
	}
}
