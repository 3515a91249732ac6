/*
 * Adds each ambient AudioSource to a static list on Awake and removes it on destroy, so the pause
 * setter reaches every live one.
 */
using UnityEngine;
using System.Collections.Generic;

// Sits beside the AudioSource of an ambient loop.
public class AmbientSound : MonoBehaviour
{
	static List<AudioSource> sources = new List<AudioSource>();
	
	AudioSource source;
	
	public static bool pause
	{
		set
		{
			foreach(AudioSource s in sources)
			{
				if(value)
					s.Pause();
				else
					s.Play();
			}
		}
	}
	
	void Awake()
	{
		source = GetComponent<AudioSource>();
		sources.Add(source);
	}
	
	void OnDestroy()
	{
		sources.Remove(source);
	}
}
