/*
 * In-dive HUD: passes touch-pad vectors to the player's joystick field, sends the shoot and pause
 * buttons to their screens, and ends the dive through the post screen.
 */
using UnityEngine;

public class HUDController : MenuController
{
	public UIButton uibShoot;
	public UIButton uibPause;
	public UITouchPad uitpJoystick;
	
	public Player player;
	
	public MenuController mcShoot;
	public MenuController mcGameMenu;
	public MenuController mcPost;
	
	protected override void RegisterButtons()
	{
		uibShoot.onClicked += OnButtonClicked;
		uibPause.onClicked += OnButtonClicked;
		uitpJoystick.onTouchBegan += OnTouchJoystick;
		uitpJoystick.onTouchMoved += OnTouchJoystick;
		uitpJoystick.onTouchEnded += OnTouchEndedJoystick;
	}
	
	protected override void UnRegisterButtons()
	{
		uibShoot.onClicked -= OnButtonClicked;
		uibPause.onClicked -= OnButtonClicked;
		uitpJoystick.onTouchBegan -= OnTouchJoystick;
		uitpJoystick.onTouchMoved -= OnTouchJoystick;
		uitpJoystick.onTouchEnded -= OnTouchEndedJoystick;
		// Cleared on leaving so the diver does not keep steering by the last touch while another
		// screen has control.
		player.joystick = Vector2.zero;
	}
	
	// The dive ends when the air or the health is gone.
	void Update()
	{
		// Runs every frame even without control, but DelegateControl returns at once then, so the
		// post screen is entered only once.
		if(player.airValue <= 0 || player.healthValue <= 0)
			DelegateControl(mcPost);
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		// Any button other than shoot is taken as pause.
		DelegateControl(b.GetInstanceID() == uibShoot.GetInstanceID() ? mcShoot : mcGameMenu);
	}
	
	void OnTouchJoystick(UITouchPad tp, Vector2 vector)
	{
		player.joystick = vector;
	}
	
	void OnTouchEndedJoystick(UITouchPad tp, Vector2 vector)
	{
		player.joystick = Vector2.zero;
	}
}
