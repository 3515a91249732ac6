/*
 * Shows or hides the current ad banner, and moves it to the given position only when showing.
 */
using UnityEngine;

public class ADDecorator : Decorator
{
	public bool showAD = false;
	
	public Vector2 position;
	
	protected override void Job (MenuController mc)
	{
		if(ADManager.current == null)
			return;
		
		if(showAD) ADManager.current.position = position;
		ADManager.current.show = showAD;
		
	}
}
