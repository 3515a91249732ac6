/*
 * Persistent singleton that translates keys through a per-language text resource, loaded on first
 * use and dropped when the language changes, so the next Translate reloads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization : MonoBehaviour
{
	static Localization localization;
	
	Dictionary<string, string> strings;
	
	public static Localization current
	{
		get
		{
			if(localization == null)
				localization = GameObject.FindObjectOfType(typeof(Localization)) as Localization;
			
			if(localization == null)
				localization = new GameObject("Localization").AddComponent<Localization>();
			
			return localization;
		}
	}
	
	public bool useLanguage
	{
		get { return PlayerPrefs.HasKey(Constants.LANGUAGE); }
	}
	
	public SystemLanguage language
	{
		// Until a language is chosen, the Constants default is used without being saved, so
		// useLanguage stays false.
		get { return useLanguage ? (SystemLanguage)PlayerPrefs.GetInt(Constants.LANGUAGE) : Constants.current.defaultLanguage; }
		set
		{
			PlayerPrefs.SetInt(Constants.LANGUAGE, (int)value);
			strings = null;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	public string Translate(string key)
	{
		if(strings == null)
			Load();
		
		string value;
		// Unknown keys come back unchanged, as does every key when the language has no resource.
		return strings.TryGetValue(key, out value) ? value : key;
	}
	
	// One "key:value" a line; the first ':' splits.
	void Load()
	{
		strings = new Dictionary<string, string>();
		string file = Constants.GetDataFromPairArray(Constants.current.languageResourceFiles, language);
		TextAsset asset = file == null ? null : Resources.Load(file) as TextAsset;
		if(asset == null)
			return;
		
		foreach(string line in asset.text.Split('\n'))
		{
			int i = line.IndexOf(Constants.separator);
			// i > 0 drops lines with no separator or an empty key; a line with two separators
			// keeps the second one inside its value.
			if(i > 0)
				strings[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
		}
	}
}
