/*
 * Holds game-wide settings that are edited in the inspector on a single scene object and read
 * through read-only properties via the static current accessor. Most settings are arrays of
 * key/data pairs. GetDataFromPairArray looks them up one key at a time, and
 * GetDictionaryFromPairArray reads them all at once. The object survives scene loads. current
 * finds it by searching the scene and caches it until the object is destroyed. The class also
 * holds storage key names such as BURSE, which Burse uses with PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Constants : MonoBehaviour
{
	#region  ParamsNames
	public const string separator = ":";
	public const string subSeparator = ";";

    public const string PARAM = "Param";		
	public const string RESUME = "Resaume0";
	public const string DIFFICULTY = "Difficulty";
	public const string IS_FREE = "IsFree";
	public const string TUTORIAL = "Tutorial";
		
	public const string MUTE = "Mute";
	public const string VIBRATION = "Vibration";
	public const string CONTROL = "Control";
	public const string ACCELEROMETER = "Accelerometer";
	public const string LOCATION_CHOOSE = "LocationChoose0";
	public const string SENSITIVITY = "Sensitivity";
	public const string RECOMMENDATION = "Recommendation";
		
	public const string LOADING_INFO = "loadingInfo";
	public const string BONUS = "bonus";
	public const string HIGHSCORE = "Highscore";

    public const string FIRST_TIME = "FirstTime";
	public const string ADS = "ADs";
    public const string ITEMS = "ItemsStore";
    public const string LANGUAGE = "Language";
    /// <summary>
    /// Burse reads and writes PlayerPrefs only under this name, so changing it leaves balances
    /// saved under the old key unread.
    /// </summary>
    public const string BURSE = "Burce";
	#endregion
	
	#region serializables
	/// <summary>
	/// Generic key/data pair. The closed subclasses below fix both type arguments, so each array
	/// field has a concrete element type for the inspector to serialize.
	/// </summary>
	[Serializable]
	public class Pair<Key, Data>
	{
		public Key key;
		public Data data;		
	}
	
	[Serializable]
	public class MaterialQualityData
	{
		[Serializable]
		public class QualityPairTexture : Pair<ScreenInfo.Quality, Texture>
		{}
		
		public Material key;
		public QualityPairTexture[] data;
	}	
	
	[Serializable]
	public class FacebookMethodsPairStringParams : Pair<Facebook.MethodField, string>
	{}
	
	[Serializable]
	public class RuntimeAppInfoPairString : Pair<RuntimeAppInfo.Type, string>
	{}	
	
	[Serializable]
	public class StringPairRuntimeAppInfo : Pair<string, RuntimeAppInfo.Type>
	{}
	
	[Serializable]
	public class RuntimeAppInfoPairStringArray : Pair<RuntimeAppInfo.Type, string[]>
	{}
	
	/// <summary>
	/// Keyed by an int, unlike the neighbouring pairs, which are keyed by RuntimeAppInfo.Type.
	/// </summary>
	[Serializable]
	public class RuntimeAppInfoPairQuality : Pair<int, ScreenInfo.Quality>
	{}
	
	[Serializable]
	public class RuntimeAppInfoPairProportion : Pair<RuntimeAppInfo.Type, ScreenInfo.Proportion>
	{}

	[Serializable]
	public class RuntimeAppInfoPairLableState : Pair<RuntimeAppInfo.Type, SF2LogoController.LableState>
	{}

	[Serializable]
	public class ProportionPairInt : Pair<ScreenInfo.Proportion, int>
	{}
	
	[Serializable]
	public class LevelTypePairBool : Pair<Level.Type, bool>
	{}
	
	[Serializable]
	public class SystemLanguagePairString : Pair<SystemLanguage, string>
	{}
	
	[Serializable]
	public class ProportionPairPosition : Pair<ScreenInfo.Proportion, Vector3>
	{}
	
	/// <summary>
	/// Ad id and banner size, looked up per RuntimeAppInfo type through
	/// RuntimeAppInfoPairAdMobParams.
	/// </summary>
	[Serializable]
	public class AdMobParams
	{
		public string id;
		public AdMobIOS.BannerSize size;
	}

	[Serializable]
	public class RuntimeAppInfoPairAdMobParams : Pair<RuntimeAppInfo.Type, AdMobParams>
	{}

	[Serializable]
	public class InneractiveParams
	{
		public Inneractive.AdPosition position;
		public int width;
		public int height;
	}

	[Serializable]
	public class RuntimeAppInfoPairInneraciveParams : Pair<RuntimeAppInfo.Type, InneractiveParams>
	{}

	/// <summary>
	/// OpenFeintAndroidAdapter passes these fields one by one to OpenFeint.Init.
	/// </summary>
	[Serializable]
	public class OpenFeintParams
	{
		public string id;
		public string name;
		public string key;
		public string secret;
	}

	[Serializable]
	public class RuntimeAppInfoPairOpenFeintParams : Pair<RuntimeAppInfo.Type, OpenFeintParams>
	{}
	
	[Serializable]
	public class LevelTypePairString : Pair<Level.Type, string>
	{}
		
	[SerializeField] private DeviceOrientation defaultOrientationValue = DeviceOrientation.LandscapeLeft;
	public DeviceOrientation defaultOrientation
	{
		get
		{
			return defaultOrientationValue;
		}
	}
	
	[SerializeField] private string defaultBundleIDValue = "com.example.test";
	public string defaultBundleID
	{
		get
		{
			return defaultBundleIDValue;
		}
	}
	
	[SerializeField] private string developer = "exampledeveloper";
	[SerializeField] private string moreGameAndroidURLValue = "https://market.android.com/developer?pub=Example+Developer";
	/// <summary>
	/// Built on every read by putting developer into the {0} placeholder of moreGameIOSURLFormat;
	/// the Android link is returned as stored.
	/// </summary>
	public string moreGameIOSURL
	{
		get
		{
			return string.Format(moreGameIOSURLFormat, developer);
		}
	}
	public string moreGameAndroidURL
	{
		get
		{
			return moreGameAndroidURLValue;
		}
	}
	[SerializeField] private string moreGameIOSURLFormat = "itms-apps://itunes.com/apps/{0}";
	
	/// <summary>
	/// x and y hold the two ends of the interval, 2 and 15 by default; defaultSensitivity of 8 lies
	/// between them.
	/// </summary>
	[SerializeField] private Vector2 sensitivityIntervalValue = new Vector2(2f, 15f);
	public Vector2 sensitivityInterval
	{
		get
		{
			return sensitivityIntervalValue;
		}
	}
	
	[SerializeField] private float defaultSensitivityValue = 8.0f;
	public float defaultSensitivity
	{
		get
		{
			return defaultSensitivityValue;
		}
	}
	
	[SerializeField] private Vector3 defaultAccelerometerPositionValue = new Vector3(-0.9f, 0.0f, -0.6f);
	public Vector3 defaultAccelerometerPosition
	{
		get
		{
			return defaultAccelerometerPositionValue;
		}
	}
	
	[SerializeField] private string numFormatValue = "num_format";
	/// <summary>
	/// Translated through Localization.current on every read, so the result follows the current
	/// language rather than returning the stored key.
	/// </summary>
	public string numFormat
	{
		get
		{
			return Localization.current.Translate(numFormatValue);
		}
	}
	
	[SerializeField] private int proBonusMonyValue = 30000;
	public int proBonusMoney
	{
		get
		{
			return proBonusMonyValue;
		}
	}
	
	[SerializeField] private float gameSpeedFactorValue = 20.0f;	
	public float gameSpeedFactor
	{
		get
		{
			return gameSpeedFactorValue;
		}
	}
	
	/// <summary>
	/// x is the lowest and y the highest balance Burse allows; Burse floors both to ints before
	/// clamping.
	/// </summary>
	[SerializeField] private Vector2 burseSizeValue = new Vector2(0, 99999);
	public Vector2 burseSize
	{
		get
		{
			return burseSizeValue;
		}
	}
	
	/// <summary>
	/// defaultLanguage falls back to the first entry, so order matters and the array must not be
	/// empty.
	/// </summary>
	[SerializeField] private SystemLanguage[] supportedLanguagesValues = 
		new SystemLanguage[]{
			SystemLanguage.English,
			SystemLanguage.Spanish
		};
	public SystemLanguage[] supportedLanguages
	{
		get
		{
			return supportedLanguagesValues;
		}
	}
	
	[SerializeField] private RuntimeAppInfoPairLableState[] logoLableStateValues = new RuntimeAppInfoPairLableState[0];
	public RuntimeAppInfoPairLableState[] logoLableStates
	{
		get
		{
			return logoLableStateValues;	
		}
	}
	
	[SerializeField] private SystemLanguagePairString[] languageResurceFilesValues = new SystemLanguagePairString[0];
	public SystemLanguagePairString[] languageResourceFiles
	{
		get
		{
			return languageResurceFilesValues;			
		}
	}
	
	/// <summary>
	/// Keyed by string and holding a RuntimeAppInfo.Type, the reverse of most pairs here.
	/// </summary>
	[SerializeField] private StringPairRuntimeAppInfo[] bundleIDValues = new StringPairRuntimeAppInfo[0];		
	public StringPairRuntimeAppInfo[] bundleIDs
	{
		get
		{
			return bundleIDValues;
		}
	}
	
	/// <summary>
	/// GameCenterAdapter appends the entry for the current RuntimeAppInfo type to its leaderboard
	/// names.
	/// </summary>
	[SerializeField] private RuntimeAppInfoPairString[] itemSuffixValues = new RuntimeAppInfoPairString[0];
	public RuntimeAppInfoPairString[] itemSuffixes
	{
		get
		{
			return itemSuffixValues;
		}
	}	
	
	[SerializeField] private RuntimeAppInfoPairQuality[] qualityValues = new RuntimeAppInfoPairQuality[0];
	public RuntimeAppInfoPairQuality[] qualities
	{
		get
		{
			return qualityValues;
		}
	}
	
	[SerializeField] private RuntimeAppInfoPairProportion[] proportionValues = new RuntimeAppInfoPairProportion[0];
	public RuntimeAppInfoPairProportion[] proportions
	{
		get
		{
			return proportionValues;
		}
	}

	[SerializeField] private ProportionPairInt[] sceneOffsetValues = new ProportionPairInt[0];
	public ProportionPairInt[] sceneOffsets
	{
		get
		{
			return sceneOffsetValues;
		}
	}
	
	[SerializeField] private LevelTypePairBool[] defaultLevelUnlockStateValue = new LevelTypePairBool[0];
	public LevelTypePairBool[] defaultLevelUnlockState
	{
		get
		{
			return defaultLevelUnlockStateValue;
		}
	}
	
	[SerializeField] private ProportionPairPosition[] lablePositionValue = new ProportionPairPosition[0];
	public ProportionPairPosition[] lablePositions
	{
		get
		{
			return lablePositionValue;	
		}
	}
	
	[SerializeField] private FacebookMethodsPairStringParams[] facebookParamsValue = new FacebookMethodsPairStringParams[0];				
	public FacebookMethodsPairStringParams[] facebookParams
	{
		get
		{
			return facebookParamsValue;
		}
	}
	
	[SerializeField] private MaterialQualityData[] materialsQualityDataValues = new MaterialQualityData[0];
	public MaterialQualityData[] materialsQualityData
	{
		get
		{
			return materialsQualityDataValues;
		}
	}

	/// <summary>
	/// Returns the device language when supportedLanguages lists it, otherwise the first listed
	/// language. With English and Spanish listed, a French device gets English. An empty list
	/// throws IndexOutOfRangeException.
	/// </summary>
	public SystemLanguage defaultLanguage
	{
		get
		{
			SystemLanguage userLanguage = Application.systemLanguage;
			
			foreach(SystemLanguage language in supportedLanguages)
			{
				if(language == userLanguage)
				{
					return userLanguage;
				}
			}
			
			return supportedLanguages[0];
		}
	}
	
	[SerializeField] private Control.Type defaultControlValue;
	public Control.Type defaultControl
	{
		get
		{
			return defaultControlValue;
		}
	}

	[SerializeField] private RuntimeAppInfoPairAdMobParams[] adMobParamsValue = new RuntimeAppInfoPairAdMobParams[0];
	public RuntimeAppInfoPairAdMobParams[] adMobParams
	{
		get
		{
			return adMobParamsValue;
		}
	}

	[SerializeField] private RuntimeAppInfoPairInneraciveParams[] inneractiveParamsValue = new RuntimeAppInfoPairInneraciveParams[0];
	public RuntimeAppInfoPairInneraciveParams[] inneractiveParams
	{
		get
		{
			return inneractiveParamsValue;
		}
	}

	[SerializeField] private RuntimeAppInfoPairOpenFeintParams[] openfeintParamsValue = new RuntimeAppInfoPairOpenFeintParams[0];
	public RuntimeAppInfoPairOpenFeintParams[] openfeintParams
	{
		get
		{
			return openfeintParamsValue;
		}
	}

	[SerializeField] string facebookAndroidAppIDValue = "YOUR_FACEBOOK_APP_ID";
	public string facebookAndroidAppID
	{
		get
		{
			return facebookAndroidAppIDValue;
		}
	}

	[SerializeField] string facebookIOSAppIDValue = "YOUR_FACEBOOK_APP_ID";
	public string facebookIOSAppID
	{
		get
		{
			return facebookIOSAppIDValue;
		}
	}	

	/// <summary>
	/// OpenFeintAndroidAdapter posts each score both to the entry for its level and to
	/// openFeintHighScoresLeaderboard.
	/// </summary>
	[SerializeField] private LevelTypePairString[] openFeintLeaderboardsValue = new LevelTypePairString[0];
	public LevelTypePairString[] openFeintLeaderboards
	{
		get
		{
			return openFeintLeaderboardsValue;
		}
	}

	/// <summary>
	/// OpenFeintAndroidAdapter.Show also opens the dashboard on this leaderboard.
	/// </summary>
	[SerializeField] private string openFeintHighScoresLeaderboardValue = "1174717";
	public string openFeintHighScoresLeaderboard
	{
		get
		{
			return openFeintHighScoresLeaderboardValue;
		}
	}
	#endregion
	
	#region private variables
	private static Constants constants;
	#endregion
	
	#region properties
	/// <summary>
	/// Unlike Burse.current, this never creates an instance. It returns null when no Constants
	/// object is in the scene, and every property read through it then throws
	/// NullReferenceException.
	/// </summary>
	public static Constants current
	{
		get
		{
			if(constants == null)
			{
				constants = GameObject.FindObjectOfType(typeof(Constants)) as Constants;
			}
			
			return constants;
		}
	}	
	#endregion
	
	#region unity callbacks
	private void Awake()
	{
		// Keeping the object across scene loads keeps the cached instance valid.
		DontDestroyOnLoad(this);
	}
	
	private void OnDestroy()
	{
		// Clearing the cache makes the next read of current search the scene again instead of
		// returning a destroyed object.
		constants = null;
	}
	#endregion

	#region custom methods
	/// <summary>
	/// Scans the array in order and returns the data of the first pair whose key equals the given
	/// key. When none matches it returns default(Data): null for strings and classes, zero for ints
	/// and enums. Arrays of the closed pair subclasses pass in through array covariance. A null
	/// array, or a null key inside a pair, throws.
	/// </summary>
	public static Data GetDataFromPairArray<Key, Data>(Pair<Key, Data>[] array, Key key)
	{
		foreach(var v in array)
		{
			if(v.key.Equals(key))
			{
				return v.data;
			}
		}

		return default(Data);
	}

	/// <summary>
	/// Builds a dictionary from all pairs. With duplicate keys the last pair wins, whereas
	/// GetDataFromPairArray returns the first. A null pair key throws ArgumentNullException.
	/// </summary>
	public static Dictionary<Key, Data> GetDictionaryFromPairArray<Key, Data>(Pair<Key, Data>[] array)
	{
		var result = new Dictionary<Key, Data>();

		foreach(var v in array)
		{
			result[v.key] = v.data;
		}

		return result;
	}
	#endregion
}
