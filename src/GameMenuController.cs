/*
 * Pause menu: Resume hands control back to the screen that opened it, and any other button sets
 * the main menu as the next level with no first-screen parameter and opens the loading screen.
 */
using UnityEngine;

public class GameMenuController : MenuController
{
	public UIButton uibResume;
	public UIButton uibExit;
	
	public MenuController mcLoading;
	
	protected override void RegisterButtons()
	{
		uibResume.onClicked += OnButtonClicked;
		uibExit.onClicked += OnButtonClicked;
	}
	
	protected override void UnRegisterButtons()
	{
		uibResume.onClicked -= OnButtonClicked;
		uibExit.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		
		if(b.GetInstanceID() == uibResume.GetInstanceID())
		{
			DelegateControl(mcParent);
		}
		else
		{
			Level.current.nextLevel = Level.Type.MainMenu;
			Level.current.param = Level.Param.None;
			DelegateControl(mcLoading);
		}
	}
}
