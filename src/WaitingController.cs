/*
 * Shows an ad and a countdown before handing control to the loading screen, with a button that
 * buys ad removal. The countdown is a clock timer, and the button pauses it and starts a purchase
 * with the button and ad turned off. Success turns ads off and ends the wait at once. Failure
 * resumes the timer and restores the button and ad.
 */
using UnityEngine;

public class WaitingController : MenuController 
{
	public float waitTime = 6f;
	public Vector2 adPosition = new Vector2(0f, 0.5f);
	
	public UIButton uibNoADs;
	public UITextView uitvText;
	
	public string form;
	public string second;
	public string seconds;
	
	public string item;
	
	Timer timer;
	
	public MenuController mcLoading;
	public PurchaseController purchaseController;
	
	void OnTimerTick(Timer t, float deltaTime)
	{
		// Remaining seconds, rounded down; e.g. waitTime 6 and rate 0.5 give showTime 3, and any
		// value below 2 uses the singular word.
		int showTime = Mathf.FloorToInt((1 - t.rate) * waitTime);
		uitvText.text = string.Format( Localization.current.Translate(form), showTime, Localization.current.Translate(showTime < 2 ? second : seconds));
	}
	
	protected override void RegisterButtons ()
	{		
		timer = Timer.Create<ClockTimer>(gameObject); 
		timer.SetTime(waitTime);
		timer.OnTick += OnTimerTick;
		timer.OnTimeIsUp += (Timer t) => 
		{
			t.Stop();
			WaitEnded();
		};
		
		ActiveButtons();
	}

	protected override void UnRegisterButtons ()
	{
		uibNoADs.onClicked -= OnButtonClicked;
		if(ADManager.current == null)
			return;
		ADManager.current.show = false;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);

		timer.Pause(true);
		BuyItem(item);
	}
	
	void WaitEnded()
	{
		DelegateControl(mcLoading);
	}
	
	void ActiveButtons()
	{
		timer.Pause(false);
		uibNoADs.onClicked += OnButtonClicked;
		
		if(ADManager.current == null)
			return;
		
		ADManager.current.position = adPosition;
		ADManager.current.show = true;
	}
	
	void BuyItem(string item)
	{
		UnRegisterButtons();
		purchaseController.OnPurchasedJob = OnSuccess;
		purchaseController.OnFailedJob = OnFailed;
		purchaseController.BuyItem(item);
	}

	void OnFailed(string message)
	{
		ActiveButtons();
	}

	void OnSuccess(string message)
	{
		ADManager.current.useADs = false;
		WaitEnded();
	}
}
