/*
 * On Android only, hooks the hardware back button, keeps it alive across scene loads, and quits
 * the application when it is pressed.
 */
using UnityEngine;

public class BackButtonController : MonoBehaviour {

	private void Start()
	{
		if (RuntimeAppInfo.current.platform != RuntimePlatform.Android) return;
		HardwareButtons hardwareButtons = HardwareButtons.init();
		DontDestroyOnLoad(hardwareButtons);
		hardwareButtons.onBackClicked += OnBackClicked;
	}
	
	private void OnBackClicked()
	{
		Application.Quit();
	}
}
