/*
 * Lets the player set joystick sensitivity with a slider and try it on an on-screen joystick that
 * turns the main camera. Registering places the slider knob from the stored sensitivity and starts
 * a clock timer. On each tick that timer rotates the camera by the last joystick vector.
 * Unregistering recenters the joystick and stops the timer.
 */
using UnityEngine;

public class SensitivityController : MenuController 
{	
	readonly float BORDER = 75f;
	
	public UIButton uibBack;
	public UITouchPad uitpScroller;
	public UIView uivScrollerPoint;
	public UITouchPad uitpJoystic;
	public UIView uivJoysticPoint;
	
	public Camera mainCamera;
	
	public MenuController mcSettings;
	
	Vector3 lastVector;
	Timer timer;
	
	protected override void RegisterButtons ()
	{
		uitpJoystic.onTouchBegan += OnTouchBeganJoystic;
		uitpJoystic.onTouchEnded += OnTouchEndedJoystic;
		uitpJoystic.onTouchMoved += OnTouchMovedJoystic;
		
		uitpScroller.onTouchBegan += OnTouchBeganScroller;
		uitpScroller.onTouchEnded += OnTouchEndedScroller;
		uitpScroller.onTouchMoved += OnTouchMovedScroller;
		
		uibBack.onClicked += OnButtonClicked;
		
		// Maps sensitivity onto -1..1 across the interval, then onto half the pad width; e.g.
		// interval (1, 3) and sensitivity 2 give 0, the center of the pad.
		uivScrollerPoint.transform.localPosition = (Vector3.right 
													* (2f * (Control.current.sensitivity - Constants.current.sensitivityInterval.x) / (Constants.current.sensitivityInterval.y - Constants.current.sensitivityInterval.x) - 1f)
													* uitpScroller.size.x/2)
													+ Vector3.back * 0.01f;
		
		timer = Timer.Create<ClockTimer>(gameObject); 
		timer.OnTick += OnTimerTick;
	}
	
	protected override void UnRegisterButtons ()
	{
		uitpJoystic.onTouchBegan -= OnTouchBeganJoystic;
		uitpJoystic.onTouchEnded -= OnTouchEndedJoystic;
		uitpJoystic.onTouchMoved -= OnTouchMovedJoystic;
		
		uitpScroller.onTouchBegan -= OnTouchBeganScroller;
		uitpScroller.onTouchEnded -= OnTouchEndedScroller;
		uitpScroller.onTouchMoved -= OnTouchMovedScroller;
		
		uibBack.onClicked -= OnButtonClicked;
		
		// Recentering sets lastVector to zero, so the camera stops turning.
		OnTouchEndedJoystic(uitpJoystic, Vector2.zero);
		timer.Stop();
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		DelegateControl(mcSettings);
	}
	
	void OnTimerTick(Timer t, float deltaTime)
	{
		mainCamera.transform.rotation *= Player.ChangeRotation(mainCamera.transform.eulerAngles, lastVector * deltaTime, BORDER);
	}
	
	void OnTouchBeganJoystic(UITouchPad tp, Vector2 vector)
	{
		lastVector = vector;
		// Scales the pad vector by half the pad width, so a unit vector reaches the edge of the
		// pad.
		uivJoysticPoint.transform.localPosition = uitpJoystic.size.x * new Vector3(vector.x, vector.y, -0.002f)/2;
	}
	
	void OnTouchEndedJoystic(UITouchPad tp, Vector2 vector)
	{
		OnTouchBeganJoystic(tp, Vector2.zero);
	}
	
	void OnTouchMovedJoystic(UITouchPad tp, Vector2 vector)
	{
		// Vectors longer than one are normalized, which keeps the joystick knob inside the pad.
		if(vector.sqrMagnitude > 1)
			vector = vector.normalized;
		
		OnTouchBeganJoystic(tp, vector);
	}
	
	void OnTouchBeganScroller(UITouchPad tp, Vector2 vector)
	{
		uivScrollerPoint.transform.localPosition = (Vector3.right 
													* vector.x
													* uitpScroller.size.x/2)
													+ Vector3.back * 0.05f;
	}
	
	void OnTouchEndedScroller(UITouchPad tp, Vector2 vector)
	{
		// Clamps x to at most 1 before the knob is placed and the value is stored.
		if(vector.x > 1)
			vector.x = 1;
		
		OnTouchBeganScroller(tp, vector);
		// Reverses the knob mapping: x = -1 gives the low end of the interval, x = 1 the high end
		// and x = 0 the midpoint.
		Control.current.sensitivity = Constants.current.sensitivityInterval.x + (Constants.current.sensitivityInterval.y - Constants.current.sensitivityInterval.x) / 2 * (vector.x + 1);
	}
	
	void OnTouchMovedScroller(UITouchPad tp, Vector2 vector)
	{
		if(vector.x > 1)
			vector.x = 1;
		
		OnTouchBeganScroller(tp, vector);
	}
}
