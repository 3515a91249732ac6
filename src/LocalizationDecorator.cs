/*
 * Sends the level to its localization step when no language is in use.
 */
using UnityEngine;

public class LocalizationDecorator : Decorator
{
	protected override void Job (MenuController mc)
	{
		if(!Localization.current.useLanguage)
			Level.current.param = Level.Param.Localization;
	}
}
