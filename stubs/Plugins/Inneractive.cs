// Stands in for the Inneractive Android ad plugin: keeps what is set and logs it.
using UnityEngine;

public class Inneractive : MonoBehaviour
{
	public enum AdOrientation { Portrait }
	public enum AdPosition { Center, Top, Bottom, Left, Right }

	public AdOrientation orientation;
	public int width;
	public int height;
	AdPosition positionValue;
	bool showValue;

	public static Inneractive Create(AdOrientation orientation, AdPosition position, int width, int height)
	{
		Inneractive ad = new GameObject("Inneractive").AddComponent<Inneractive>();
		ad.orientation = orientation;
		ad.position = position;
		ad.SetSize(width, height);
		return ad;
	}

	public AdPosition position
	{
		get { return positionValue; }
		set { positionValue = value; Debug.Log("Inneractive position " + value); }
	}

	public void SetSize(int width, int height)
	{
		this.width = width;
		this.height = height;
		Debug.Log("Inneractive size " + width + "x" + height);
	}

	/// <summary>
	/// Only stores and logs the flag; unlike the real plugin, no ad appears.
	/// </summary>
	public bool show
	{
		get { return showValue; }
		set { showValue = value; Debug.Log("Inneractive show " + value); }
	}
}
