using UnityEngine;

public class GOLocalization : UIElement
{
	public SystemLanguage language;
	
	// Shown only for the current language.
	public override bool show
	{
		get { return base.show; }
		set { base.show = value && language == Localization.current.language; }
	}
}
