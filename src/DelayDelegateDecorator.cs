/*
 * Waits the given seconds on a clock timer, then the controller's delegate target takes control
 * from it.
 */
using UnityEngine;

public class DelayDelegateDecorator : Decorator 
{
	public float delay = 0.25f;
	
	protected override void Job(MenuController mc)
	{
		var timer = Timer.Create<ClockTimer>(); 
		timer.SetTime(delay);
		timer.OnTimeIsUp += (Timer t) => 
		{
			t.Stop();
			mc.delegateController.GetDelegateControl(mc);
		};
	}
}
