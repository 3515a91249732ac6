/*
 * Holds a scene's prey and predator counts; current finds and caches the scene object, or returns
 * null when there is none.
 */
using UnityEngine;

public class LocationConfig : MonoBehaviour
{
	static LocationConfig config;

	public int preysCount;
	public int predatorsCount;

	public static LocationConfig current
	{
		get
		{
			if (config == null)
			{
				config = FindObjectOfType(typeof(LocationConfig)) as LocationConfig;
			}
			return config;
		}
	}
}
