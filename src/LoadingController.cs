/*
 * Starts loading Level.current.nextLevel as soon as it receives control.
 */
using UnityEngine;

public class LoadingController : MenuController
{
	protected override void RegisterButtons()
	{
		Level.current.Load(Level.current.nextLevel);
	}
	
	protected override void UnRegisterButtons()
	{}
}
