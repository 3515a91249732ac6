// Stands in for the iOS Facebook plugin: the player is signed in and every post is kept in posts.
using System;
using System.Collections.Generic;

public class FacebookIOS
{
	public static List<string[]> posts = new List<string[]>();

	public Action<FacebookIOS> onCanceled;
	public Action<FacebookIOS> onFailed;
	public Action<FacebookIOS> onPosted;

	public static FacebookIOS Create()
	{
		return new FacebookIOS();
	}

	public void Connect(string appId)
	{
	}

	public void Post(string message, string name, string link, string picture, string caption, string description)
	{
		posts.Add(new string[] { message, name, link, picture, caption, description });
		onPosted(this);
	}

	public void Close()
	{
	}
}
