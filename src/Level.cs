/*
 * Persistent singleton for scene changes: it carries the next level and the first-screen parameter
 * across loads, reloads saved data after a resume, keeps the resume level, and merges default
 * location unlocks with a bought-location bitmask.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level : MonoBehaviour
{
	// The values are the scene indices.
	public enum Type { Logo, MainMenu, Lagoon, ShallowWater, DeepWater, IceWater, Dino }
	public enum Param { None, Level, Localization, Resume }
	
	public Type nextLevel;
	// The first screen of the next scene: a hand-over between scenes, so each launch starts at None.
	public Param param;
	
	private static Level level;
	
	public static Level current
	{
		get
		{
			if(level == null)
			{
				level = GameObject.FindObjectOfType(typeof(Level)) as Level;
			}
			
			if(level == null)
			{
				level = new GameObject("Level").AddComponent<Level>();
			}
			
			return level;
		}
	}
	
	public Type type
	{
		get { return (Type)Application.loadedLevel; }
	}
	
	public Type resumeLevel
	{
		get { return (Type)PlayerPrefs.GetInt(Constants.RESUME, 0); }
		set { PlayerPrefs.SetInt(Constants.RESUME, (int)value); }
	}
	
	private void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	private void OnDestroy()
	{
		// Clears the cache so the next current call searches or creates again.
		level = null;
	}
	
	private void OnLevelWasLoaded(int index)
	{
		// Only a load started as a resume reads the saved state back.
		if(param == Param.Resume)
			DataStorage.load();
	}
	
	public void Load(Type type)
	{
		Application.LoadLevel((int)type);
	}
	
	// The bought locations are kept as bits (1 << location) under LOCATION_CHOOSE.
	public Dictionary<Type, bool> GetBoughtLocations()
	{
		Dictionary<Type, bool> result = Constants.GetDictionaryFromPairArray<Type, bool>(Constants.current.defaultLevelUnlockState);
		int bought = PlayerPrefs.GetInt(Constants.LOCATION_CHOOSE, 0);
		
		foreach(Type t in System.Enum.GetValues(typeof(Type)))
		{
			bool unlocked;
			result.TryGetValue(t, out unlocked);
			// Example: bought = 12 (binary 1100) sets bits 2 and 3, so Lagoon and ShallowWater
			// count as unlocked; types missing from the defaults are locked unless bought.
			result[t] = unlocked || (bought & 1 << (int)t) != 0;
		}
		
		return result;
	}
	
	public void BuyLocation(Type location)
	{
		// ORs the bit in, so buying a location twice changes nothing.
		PlayerPrefs.SetInt(Constants.LOCATION_CHOOSE, PlayerPrefs.GetInt(Constants.LOCATION_CHOOSE, 0) | 1 << (int)location);
	}
}
