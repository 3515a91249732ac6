/*
 * Letterboxes the listed cameras to a fixed reference proportion and centres the viewport. The
 * object removes itself when the screen info already reports a known proportion.
 */
using UnityEngine;

public class FreeCamera : MonoBehaviour {

	[SerializeField]private Camera[] cameras = new Camera[0];
	[SerializeField]private Vector2 etalonProportion = Vector2.one;

	private void Awake()
	{
		if (ScreenInfo.current.proportion != ScreenInfo.Proportion.none)
		{
			Destroy(gameObject);
		}
	}

	private void Start()
	{
		Rect rect = new Rect(0f, 0f, 1f, 1f);
		float widthRatio = Screen.width/etalonProportion.x;
		float heightRatio = Screen.height/etalonProportion.y;

		// Example: a 1600x900 screen with a 4:3 reference gives ratios 400 and 300. The else
		// branch then sets the width to 300*4/1600 = 0.75 and x to 0.125.
		if (heightRatio > widthRatio)
		{
			rect.height = widthRatio * etalonProportion.y / Screen.height;
			rect.y = (1f - rect.height) / 2f;
		}
		else
		{
			rect.width = heightRatio * etalonProportion.x / Screen.width;
			rect.x = (1f - rect.width) / 2f;
		}
	
		foreach (Camera camera in cameras) camera.rect = rect;
	}
}
