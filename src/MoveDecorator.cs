/*
 * Moves a driven object along a path chosen by the controller's delegate target, then hands
 * control on once the move stops. Awake builds a lookup from each configured controller to its
 * path. Job subscribes one-shot handlers to the driver's MoveStopped event and then starts the
 * move.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveDecorator : Decorator 
{	
	[System.Serializable]
	public class Data
	{
		public MenuController mc;
		public ElementPath ePath;
	}
	
    [SerializeField]
	public Data[] pathes;
	public GODriver goDrimer;
	
	MenuController mcCurrent;
	
	public float delay = 0.25f;
	
	Dictionary<MenuController, ElementPath> dictionary = new Dictionary<MenuController, ElementPath>();

	void Awake()
	{
		foreach(var d in pathes)
		{
			// A controller listed twice throws here, because Dictionary.Add rejects duplicate
			// keys.
			dictionary.Add(d.mc, d.ePath);
		}
	}
	
	protected override void Job (MenuController mc)
	{
		RegisterMove(goDrimer);
		mcCurrent = mc;
		goDrimer.MoveToPoint(dictionary[mcCurrent.delegateController], delay);
	}

	void DelegateControl(GODriver driver)
	{
		mcCurrent.delegateController.GetDelegateControl(mcCurrent);
	}
	
	void RegisterMove(GODriver driver)
	{
		driver.MoveStopped += DelegateControl;
		driver.MoveStopped += UnregisterMove;
	}
	
	void UnregisterMove(GODriver driver)
	{
		driver.MoveStopped -= DelegateControl;
		driver.MoveStopped -= UnregisterMove;
	}
}
