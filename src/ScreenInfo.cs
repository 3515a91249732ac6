/*
 * Chooses the screen proportion and texture quality for the running edition from tables in
 * Constants, through one shared instance found in the scene or made on first use. SetTextures then
 * gives each listed material the texture set for that quality.
 */
using UnityEngine;

public class ScreenInfo : MonoBehaviour
{
	public enum Proportion
	{
		none,
		iPhone,
		iPad
	}
	
	public enum Quality
	{
		Low,
		High
	}
	
	static ScreenInfo info;
	
	public static ScreenInfo current
	{
		get
		{
			if(info == null)
				info = GameObject.FindObjectOfType(typeof(ScreenInfo)) as ScreenInfo;
			
			if(info == null)
				info = new GameObject("ScreenInfo").AddComponent<ScreenInfo>();
			
			return info;
		}
	}
	
	public Proportion proportion
	{
		get { return Constants.GetDataFromPairArray(Constants.current.proportions, RuntimeAppInfo.current.type); }
	}
	
	public Quality quality
	{
		get { return Constants.GetDataFromPairArray(Constants.current.qualities, (int)RuntimeAppInfo.current.type); }
	}
	
	public void SetTextures()
	{
		foreach(Constants.MaterialQualityData m in Constants.current.materialsQualityData)
		{
			Texture texture = Constants.GetDataFromPairArray(m.data, quality);
			// A material with no texture for this quality keeps the one it has.
			if(texture != null)
				m.key.mainTexture = texture;
		}
	}
}
