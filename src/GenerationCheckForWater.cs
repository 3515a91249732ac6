/*
 * At startup, uses the bad shared material on low screen quality and the good one otherwise.
 */
using UnityEngine;

public class GenerationCheckForWater : MonoBehaviour {

	public Material bad;
	public Material good;

	private void Awake()
	{
		renderer.sharedMaterial = ScreenInfo.current.quality == ScreenInfo.Quality.Low ? bad : good;
	}
}
