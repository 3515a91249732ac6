/*
 * Finds or creates the single Control object; the control scheme and sensitivity live in
 * PlayerPrefs, so each read returns the saved value or the Constants default.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
	public enum Type
	{
		Joystick,
		Accelerometer
	}
	
	static Control control;
	
	public static Control current
	{
		get
		{
			// A destroyed object compares equal to null, so the lookup runs again after a scene
			// drops it.
			if(control == null)
				control = GameObject.FindObjectOfType(typeof(Control)) as Control;
			
			if(control == null)
				control = new GameObject("Control").AddComponent<Control>();
			
			return control;
		}
	}
	
	public Type type
	{
		get { return (Type)PlayerPrefs.GetInt(Constants.CONTROL, (int)Constants.current.defaultControl); }
		set { PlayerPrefs.SetInt(Constants.CONTROL, (int)value); }
	}
	
	public float sensitivity
	{
		get { return PlayerPrefs.GetFloat(Constants.SENSITIVITY, Constants.current.defaultSensitivity); }
		set { PlayerPrefs.SetFloat(Constants.SENSITIVITY, value); }
	}
}
