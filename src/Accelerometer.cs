/*
 * Saves the tilt the device has now as the neutral one in PlayerPrefs and reads it back, using the
 * Constants default until the first save.
 */
using UnityEngine;

public static class Accelerometer
{
	// The neutral tilt, kept as "x:y:z".
	public static void updateDefaultPosition()
	{
		Vector3 a = Input.acceleration;
		PlayerPrefs.SetString(Constants.ACCELEROMETER, a.x + Constants.separator + a.y + Constants.separator + a.z);
	}
	
	public static Vector3 defaultPosition
	{
		get
		{
			if(!PlayerPrefs.HasKey(Constants.ACCELEROMETER))
				return Constants.current.defaultAccelerometerPosition;
			
			// Splits on the first character of the separator only.
			string[] v = PlayerPrefs.GetString(Constants.ACCELEROMETER).Split(Constants.separator[0]);
			return new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
		}
	}
}
