/*
 * Location picker: a button enters an owned location through the loading screen or buys a locked
 * one with fish bucks, and the progress controller redraws every path on entry and after each
 * purchase.
 */
using UnityEngine;

public class ChoosingController : MenuController 
{
	public LocationInfo[] locations;
	public ProgressController progressController;
	
	public MenuController mcLoading;
	
	protected override void RegisterButtons () 
	{
		foreach(LocationInfo info in locations)
			info.uiButton.onClicked += OnButtonClicked;
		
		UpdatePaths();
	}
	
	protected override void UnRegisterButtons () 
	{
		foreach(LocationInfo info in locations)
			info.uiButton.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		
		foreach(LocationInfo info in locations)
		{
			// Buttons are matched by instance ID, so a click that matches no location does
			// nothing.
			if(b.GetInstanceID() != info.uiButton.GetInstanceID())
				continue;
			
			if(Level.current.GetBoughtLocations()[info.location])
			{
				Level.current.nextLevel = info.location;
				Level.current.param = Level.Param.None;
				DelegateControl(mcLoading);
			}
			else if(Burse.current.GetSomeMoney(info.price))
			{
				// Reached only when GetSomeMoney reports the price was taken; with too little
				// money nothing changes.
				Level.current.BuyLocation(info.location);
				UpdatePaths();
			}
			// A matching button ends the search whether or not anything was bought.
			return;
		}
	}
	
	void UpdatePaths()
	{
		foreach(LocationInfo info in locations)
			progressController.UpdatePath(info);
	}
}
