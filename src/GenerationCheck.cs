using UnityEngine;

public class GenerationCheck : MonoBehaviour {
	
	private void Awake()
	{
	}
}
