using UnityEngine;

public class GenerationCheckForWater : MonoBehaviour {

	public Material bad;
	public Material good;

	private void Awake()
	{
	}
}
