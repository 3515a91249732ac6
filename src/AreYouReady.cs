/*
 * A one-button screen: a click plays the click sound and hands control to the screen set in
 * mcNext.
 */
using UnityEngine;

public class AreYouReady : MenuController
{
	public UIButton uibOk;
	
	public MenuController mcNext;
	
	protected override void RegisterButtons()
	{
		uibOk.onClicked += OnButtonClicked;
	}
	
	protected override void UnRegisterButtons()
	{
		uibOk.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		DelegateControl(mcNext);
	}
}
