/*
 * Plays the game's clips through audio sources added to one shared manager object, found in the
 * scene or made on first use. A one-shot reuses its clip's source, while each loop gets a new one.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public enum Clip
	{
		Click,
		Health,
		Lightning
	}
	
	// In Clip order.
	public AudioClip[] clips = new AudioClip[0];
	
	// One one-shot source per clip, reused.
	AudioSource[] onceSources = new AudioSource[System.Enum.GetNames(typeof(Clip)).Length];
	
	static SoundManager manager;
	
	static SoundManager current
	{
		get
		{
			if(manager == null)
				manager = GameObject.FindObjectOfType(typeof(SoundManager)) as SoundManager;
			
			if(manager == null)
				manager = new GameObject("SoundManager").AddComponent<SoundManager>();
			
			return manager;
		}
	}
	
	void Awake()
	{
		// Applies the saved mute before the scene's first sound.
		Game.current.mute = Game.current.mute;
	}
	
	public static AudioSource playOnce(Clip clip)
	{
		AudioSource source = current.onceSources[(int)clip];
		if(source == null)
			source = current.onceSources[(int)clip] = current.CreateSource(clip, false);
		
		// Stop, then Play, restarts the clip from its beginning even while it is still sounding.
		source.Stop();
		source.Play();
		return source;
	}
	
	// The caller owns the looping source.
	public static AudioSource playLoop(Clip clip)
	{
		AudioSource source = current.CreateSource(clip, true);
		source.Play();
		return source;
	}
	
	AudioSource CreateSource(Clip clip, bool loop)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		// An enum value beyond the clips array gets a silent source with no clip: with only two
		// clips set, Lightning (index 2) falls outside.
		source.clip = (int)clip < clips.Length ? clips[(int)clip] : null;
		source.loop = loop;
		return source;
	}
}
