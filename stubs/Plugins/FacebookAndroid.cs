// Stands in for the Android Facebook plugin: the player is signed in and every post is kept in posts.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookAndroid : MonoBehaviour
{
	public enum MethodField { picture, link, name, caption, description }
	public enum WritePermission { PUBLISH_ACTIONS, PUBLISH_STREAM }
	public enum UserReadPermission { user_photos }

	public static List<Dictionary<string, string>> posts = new List<Dictionary<string, string>>();

	public event Action<FacebookAndroid> onLoginFailed;
	public event Action<FacebookAndroid> onLoginSuccess;

	public bool Login(string appId, string[] permissions)
	{
		if(onLoginSuccess != null) onLoginSuccess(this);
		return true;
	}

	public bool Post(Dictionary<string, string> param)
	{
		posts.Add(param);
		return true;
	}
}
