/*
 * Shows the end-of-round results with total weight, score texts and money, and lets the player
 * post the result either through Facebook or locally. Either choice sets the next scene, adds the
 * matching score to the purse and hands control on. The Facebook path first gives the posting
 * decorator a new publisher, then routes the posting screen's exit to the choosing menu.
 */
using UnityEngine;
using System;

public class PostController : MenuController 
{
	public UIButton uibFacebook;
	public UIButton uibGameCenter;
	
	public UITextView uitvTotalWeight;
	public UITextView uitvFacebookResult;
	public UITextView uitvGameCenterResult;
	public UITextView uitvFishBucks;
	
	public string facebookText;
	public string gameCenterTect;
	
	[SerializeField]
	PostDecorator postingDecorator;

	public PostingController mcPosting;
	public MenuController mcChoosing;
	
	public Level.Type nextScene = Level.Type.MainMenu;
	
	protected override void RegisterButtons () 
	{
		uibFacebook.onClicked += OnButtonClicked;
		uibGameCenter.onClicked += OnButtonClicked;
		
		uitvTotalWeight.text = string.Format(Constants.current.numFormat, Statistic.current.weight);
		uitvFacebookResult.text = string.Format(Localization.current.Translate(facebookText), Statistic.current.FBCalcScore());
		uitvGameCenterResult.text = string.Format(Localization.current.Translate(gameCenterTect), Statistic.current.CalcScore());
		uitvFishBucks.text = string.Format(Constants.current.numFormat, Burse.current.ShowMoney());
	}
	
	protected override void UnRegisterButtons () 
	{
		uibFacebook.onClicked -= OnButtonClicked;
		uibGameCenter.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);

		// Buttons are told apart by instance ID, and any button other than Facebook takes the
		// local path.
		if(b.GetInstanceID() == uibFacebook.GetInstanceID())
		{
			postingDecorator.publisher = Creatable.Create<FacebookPublisher>();
			PrepareToNextLevel();
			Burse.current.AddSomeMoney(Statistic.current.FBCalcScore());
			// Sets the controller that the posting screen's OK button hands control to.
			mcPosting.mcNext = mcChoosing;
			DelegateControl(mcPosting);
		}
		else
		{
			Creatable.Create<LocalPublisher>().PostResult(Statistic.current.result);
			PrepareToNextLevel();
			Burse.current.AddSomeMoney(Statistic.current.CalcScore());
			DelegateControl(mcChoosing);
		}
	}
	
	void PrepareToNextLevel()
	{
		Level.current.nextLevel = nextScene;
		Level.current.param = Level.Param.Level;
	}
}
