using UnityEngine;

// The diver's lamp: its object is lit while the flashlight is worn.
public class FlashLightElement : MonoBehaviour
{
	public void ConfirmFlashLight(bool on)
	{
		gameObject.SetActiveRecursively(on);
	}
}
