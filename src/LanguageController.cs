using UnityEngine;
using System;

public class LanguageController : MenuController
{
	// One button per Constants.supportedLanguages entry, in the same order.
	public UIButton[] uibLanguages;
	
	protected override void RegisterButtons()
	{
		foreach(UIButton b in uibLanguages)
			b.onClicked += OnButtonClicked;
	}
	
	protected override void UnRegisterButtons()
	{
		foreach(UIButton b in uibLanguages)
			b.onClicked -= OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		Localization.current.language = Constants.current.supportedLanguages[Array.IndexOf(uibLanguages, b)];
		// The texts of every screen, hidden ones too, translate again.
		foreach(UITextView tv in Resources.FindObjectsOfTypeAll(typeof(UITextView)))
			tv.text = tv.text;
		DelegateControl(mcParent);
	}
}
