/*
 * Places the driven object at the path's point at once, without an animated move.
 */
using UnityEngine;

public class PreMoveDecorator : Decorator
{
	public ElementPath ePath;
	public GODriver goDriver;
	
	protected override void Job (MenuController mc)
	{
		goDriver.MoveToPointImmediately(ePath);
	}
}
