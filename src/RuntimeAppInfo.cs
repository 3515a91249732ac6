/*
 * Tells which edition of the app is running, found from the bundle ids listed in Constants, and on
 * which platform. It works through one shared instance, found in the scene or made on first use.
 */
using UnityEngine;

public class RuntimeAppInfo : MonoBehaviour
{
	public enum Type
	{
		Lite,
		Pro,
		HD,
		HD_Pro
	}
	
	static RuntimeAppInfo info;
	
	public static RuntimeAppInfo current
	{
		get
		{
			if(info == null)
				info = GameObject.FindObjectOfType(typeof(RuntimeAppInfo)) as RuntimeAppInfo;
			
			if(info == null)
				info = new GameObject("RuntimeAppInfo").AddComponent<RuntimeAppInfo>();
			
			return info;
		}
	}
	
	// An unknown bundle id gives the default, Lite: the free edition.
	public Type type
	{
		get { return Constants.GetDataFromPairArray(Constants.current.bundleIDs, Constants.current.defaultBundleID); }
	}
	
	public bool isFree
	{
		get { return type == Type.Lite || type == Type.HD; }
	}
	
	public RuntimePlatform platform
	{
		get { return Application.platform; }
	}
}
