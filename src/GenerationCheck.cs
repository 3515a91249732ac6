/*
 * Removes its object at startup when the screen quality setting is low.
 */
using UnityEngine;

public class GenerationCheck : MonoBehaviour {
	
	private void Awake()
	{
		if (ScreenInfo.current.quality == ScreenInfo.Quality.Low)
			Destroy(gameObject);
	}
}
