/*
 * Play opens location choosing and Settings opens its screen; Resume loads the saved level through
 * the loading screen; the last button opens the platform's more-games link.
 */
using UnityEngine;

// The main menu scene's own screen, the first one for Level.Param.None.
public class MainMenuController : MenuController
{
	public UIButton uibPlay;
	public UIButton uibSettings;
	public UIButton uibResume;
	public UIButton uibMoreGames;
	
	public ChoosingController mcChoosing;
	public MenuController mcSettings;
	
	protected override void RegisterButtons()
	{
		uibPlay.onClicked += OnButtonClicked;
		uibSettings.onClicked += OnButtonClicked;
		uibResume.onClicked += OnButtonClicked;
		uibMoreGames.onClicked += OnButtonClicked;
		
		// A dive can be resumed only when the kept level is a location.
		uibResume.show = Level.current.resumeLevel >= Level.Type.Lagoon;
	}
	
	protected override void UnRegisterButtons()
	{
		uibPlay.onClicked -= OnButtonClicked;
		uibSettings.onClicked -= OnButtonClicked;
		uibResume.onClicked -= OnButtonClicked;
		uibMoreGames.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		
		// Any button that is not Play, Settings or Resume falls through to the more-games link.
		if(b.GetInstanceID() == uibPlay.GetInstanceID())
			DelegateControl(mcChoosing);
		else if(b.GetInstanceID() == uibSettings.GetInstanceID())
			DelegateControl(mcSettings);
		else if(b.GetInstanceID() == uibResume.GetInstanceID())
		{
			// Resume borrows mcChoosing's loading screen, so mcChoosing must be set for this path
			// too; the Resume parameter makes Level reload saved data once the scene has loaded.
			Level.current.nextLevel = Level.current.resumeLevel;
			Level.current.param = Level.Param.Resume;
			DelegateControl(mcChoosing.mcLoading);
		}
		else if(RuntimeAppInfo.current.platform == RuntimePlatform.Android)
			Application.OpenURL(Constants.current.moreGameAndroidURL);
		else
			Application.OpenURL(Constants.current.moreGameIOSURL);
	}
}
