using UnityEngine;

public class InventoryController : MenuController
{
	public UIButton uibContinue;
	
	public MenuController mcHUD;
	
	protected override void RegisterButtons()
	{
		uibContinue.onClicked += OnButtonClicked;
	}
	
	protected override void UnRegisterButtons()
	{
		uibContinue.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		DelegateControl(mcHUD);
	}
}
