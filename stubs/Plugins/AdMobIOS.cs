// Stands in for the AdMob iOS banner plugin: keeps what is set and logs it.
using UnityEngine;

public class AdMobIOS : MonoBehaviour
{
	public enum BannerOrientation { Portrait, PortraitUpsideDown }
	public enum BannerSize { TableView, LeaderBoard, FullBanner }

	public string id;
	BannerOrientation orientationValue;
	Vector2 positionValue;
	BannerSize sizeValue;
	bool showValue;

	public static AdMobIOS Init(string id, BannerSize size, BannerOrientation orientation)
	{
		AdMobIOS admob = new GameObject("AdMobIOS").AddComponent<AdMobIOS>();
		admob.id = id;
		admob.size = size;
		admob.orientation = orientation;
		return admob;
	}

	public BannerOrientation orientation
	{
		get { return orientationValue; }
		set { orientationValue = value; Debug.Log("AdMob orientation " + value); }
	}

	public Vector2 position
	{
		get { return positionValue; }
		set { positionValue = value; Debug.Log("AdMob position " + value); }
	}

	public BannerSize size
	{
		get { return sizeValue; }
		set { sizeValue = value; Debug.Log("AdMob size " + value); }
	}

	/// <summary>
	/// Only stores and logs the flag; unlike the real plugin, no banner appears.
	/// </summary>
	public bool show
	{
		get { return showValue; }
		set { showValue = value; Debug.Log("AdMob show " + value); }
	}
}
