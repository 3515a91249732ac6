/*
 * Replaces the controller's parent with the new parent only when its current parent is the
 * configured one.
 */
using UnityEngine;

public class PostLanguageDecorator : Decorator
{
	public MenuController parent;
	
	public MenuController newParent;
	
	protected override void Job (MenuController mc)
	{
		if(mc.mcParent.GetInstanceID() == parent.GetInstanceID())
			mc.mcParent = newParent;
	}
}
