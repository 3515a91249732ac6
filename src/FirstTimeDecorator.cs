/*
 * Runs only on the first launch: it clears the stored first-time flag, resets the accelerometer's
 * default position and, in non-free builds, adds bonus money.
 */
using UnityEngine;

public class FirstTimeDecorator : Decorator
{
	bool isFirstTime
	{
		get{return PlayerPrefs.GetInt(Constants.FIRST_TIME, 1) == 1;}
		set{PlayerPrefs.SetInt(Constants.FIRST_TIME, value ? 1 : 0);}
	}
	
	protected override void Job (MenuController mc)
	{
		if(!isFirstTime)
			return;
		
		isFirstTime = false;
		Accelerometer.updateDefaultPosition();
		if(!RuntimeAppInfo.current.isFree)
			Burse.current.AddSomeMoney(Constants.current.proBonusMoney);
	}
}
