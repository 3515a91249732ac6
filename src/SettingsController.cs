/*
 * Shows the settings menu. The back, language, calibration and sensitivity buttons hand control to
 * other menus, while mute, vibration and control type toggle in place and update their indicators.
 * Calibration shows only with accelerometer control and sensitivity only with joystick control,
 * and switching the control type swaps both. The vibration button is optional, and each use of it
 * checks it for null.
 */
using UnityEngine;
using System;

public class SettingsController : MenuController 
{	
	public UIButton uibBack;
	public UIButton uibMute;
	public UIButton uibVibration;
	public UIButton uibControl;
	public UIButton uibCalibration;
	public UIButton uibSensitivity;
	public UIButton uibLanguage;
	
	public UIIndicator uiiMute;
	public UIIndicator uiiVibration;
	public UIIndicator uiiControl;
	
	public MenuController mcSensitivity;
	public MenuController mcCalibration;
	public MenuController mcMainMenu;
	public MenuController mcLanguage;
	
	protected override void RegisterButtons()
	{
		uibLanguage.onClicked += OnButtonClicked;
		uibBack.onClicked += OnButtonClicked;
		uibMute.onClicked += OnButtonClicked;
		uibControl.onClicked += OnButtonClicked;
		uibCalibration.onClicked += OnButtonClicked;
		uibSensitivity.onClicked += OnButtonClicked;
		if(uibVibration != null)
		{
			uibVibration.onClicked += OnButtonClicked;
			uiiVibration.ChangeState(Game.current.vibration?0:1);
		}

		uibCalibration.show = Control.current.type == Control.Type.Accelerometer;
		uibSensitivity.show = Control.current.type == Control.Type.Joystick;
		
		uiiMute.ChangeState(Game.current.mute?1:0);
		uiiControl.ChangeState(Control.current.type == Control.Type.Joystick?0:1);
	}
	
	protected override void UnRegisterButtons ()
	{
		uibLanguage.onClicked -= OnButtonClicked;
		uibBack.onClicked -= OnButtonClicked;
		uibMute.onClicked -= OnButtonClicked;
		if(uibVibration != null)
			uibVibration.onClicked -= OnButtonClicked;
		uibControl.onClicked -= OnButtonClicked;
		uibCalibration.onClicked -= OnButtonClicked;
		uibSensitivity.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		
		// Buttons are matched by GameObject name, so two buttons with the same name would both
		// take the first matching branch.
		if(b.name == uibBack.name)
			DelegateControl(mcMainMenu);
		else if (b.name == uibCalibration.name)
			DelegateControl(mcCalibration);
		else if (b.name == uibSensitivity.name)
			DelegateControl(mcSensitivity);
		else if (b.name == uibLanguage.name)
			DelegateControl(mcLanguage);
		else if (b.name == uibMute.name)
		{
			var m = Game.current.mute;
			Game.current.mute = !m;
			// The state comes from the value before the toggle: unmuting shows 0 and muting shows
			// 1, the same as in RegisterButtons.
			uiiMute.ChangeState(m?0:1);
		}
		else if (uibVibration != null && b.name == uibVibration.name)
		{
			var v = Game.current.vibration;
			Game.current.vibration = !v;
			// Vibration's indicator runs opposite to mute's: vibration on shows 0 and off shows 1.
			uiiVibration.ChangeState(v?1:0);
		}
		else if (b.name == uibControl.name)
		{
			// Joystick uses indicator state 0 and accelerometer uses state 1.
			if(Control.current.type == Control.Type.Joystick)
			{
				Control.current.type = Control.Type.Accelerometer;
				uiiControl.ChangeState(1);
				uibCalibration.show = true;
				uibSensitivity.show = false;
			}
			else
			{
				Control.current.type = Control.Type.Joystick;
				uiiControl.ChangeState(0);
				uibCalibration.show = false;
				uibSensitivity.show = true;
			}
		}
	}
}
