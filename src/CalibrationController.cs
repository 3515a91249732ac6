using UnityEngine;

// Keeps the tilt the device is held at as the neutral one.
public class CalibrationController : MenuController
{
	public UIButton uibOk;
	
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
		Accelerometer.updateDefaultPosition();
		DelegateControl(mcParent);
	}
}
