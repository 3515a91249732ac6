/*
 * Shows a waiting state with a spinning indicator while a post runs, then a success or failure
 * message with an OK button that passes control to mcNext. The process property owns the timer.
 * Setting it true creates a clock timer that rotates the wait view on each tick, and setting it
 * false stops and drops that timer. Both settings also switch which views show and whether OK is
 * disabled.
 */
using UnityEngine;

public class PostingController : MenuController 
{
	public UIButton uibOk;
	public UIView uivWait;
	public UIView uivOk;
	
	public UITextView uitvText;
	
	public string wait;
	public string success;
	public string fail;
	
	public MenuController mcNext;

	Timer timer;	
	float speed = 15f;
	
	bool process
	{
		get
		{
			return timer != null;
		}
		set
		{
			// Setting the same value again does nothing, so a second timer is never created and a
			// null timer is never stopped.
			if(value == process)
				return;
			
			if(value && !process)
			{
				timer = Timer.Create<ClockTimer>(gameObject); 
				timer.OnTick += OnTimerTick;
			}
			else if(!value && process)
			{
				timer.Stop ();
				timer = null;
			}
			
			uibOk.disable = uivWait.show = value;
			uivOk.show = !value;
		}
	}
	
	protected override void RegisterButtons () 
	{
		if(!process)
		{
			uibOk.onClicked += OnButtonClicked;
		}
		
		uibOk.disable = uivWait.show = process;
		uivOk.show = !process;
	}
	
	protected override void UnRegisterButtons()
	{
		uibOk.onClicked -= OnButtonClicked;
	}
	
	void OnTimerTick(Timer t, float deltaTime)
	{
		uivWait.transform.Rotate(Vector3.back * speed * deltaTime);
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		DelegateControl(mcNext);
	}
	
	public void Success()
	{
		process = false;
		uitvText.text = success;
		RegisterButtons();
	}
	
	public void Failed()
	{
		process = false;
		uitvText.text = fail;
		RegisterButtons();
	}
	
	public void Wait()
	{
		process = true;
		uitvText.text = wait;
		UnRegisterButtons();
	}
}
