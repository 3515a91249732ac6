using UnityEngine;
using System.Collections.Generic;

public class FacebookPublisher : Publisher 
{
	Facebook facebook;
	
	protected override void OnCreate()
	{
		if(RuntimeAppInfo.current.platform == RuntimePlatform.Android)
			facebook = Creatable.Create<FacebookAndroidAdapter>();
		else
			facebook = Creatable.Create<FacebookIOSAdapter>();
		
		facebook.onPosted += OnPosted;
		facebook.onFailed += OnFailed;
	}
	
	// Every field is posted (the iOS adapter reads all six): a text is translated, then formatted with
	// {0} the weight, {1} the count and {2} the location.
	public override void PostResult(Statistic.Result result)
	{
		Dictionary<string, string> param = new Dictionary<string, string>();
		foreach(Facebook.MethodField field in System.Enum.GetValues(typeof(Facebook.MethodField)))
		{
			string text = Constants.GetDataFromPairArray<Facebook.MethodField, string>(Constants.current.facebookParams, field);
			param[field.ToString()] = string.Format(Localization.current.Translate(text ?? string.Empty), result.weight, result.count, result.location);
		}
		facebook.Post(param);
	}
	
	void OnPosted(Facebook f)
	{
		NotifyPosted();
	}
	
	void OnFailed(Facebook f)
	{
		NotifyFailed();
	}
}
