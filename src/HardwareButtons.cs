/*
 * Finds or creates one HardwareButtons object, which raises onBackClicked on each frame the Escape
 * key goes down, when anyone listens.
 */
using UnityEngine;
using System;

public class HardwareButtons : MonoBehaviour
{
	public event Action onBackClicked;
	
	public static HardwareButtons init()
	{
		HardwareButtons buttons = FindObjectOfType(typeof(HardwareButtons)) as HardwareButtons;
		if(buttons == null)
			buttons = new GameObject("HardwareButtons").AddComponent<HardwareButtons>();
		
		return buttons;
	}
	
	// Escape is the Android back key.
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && onBackClicked != null)
			onBackClicked();
	}
}
