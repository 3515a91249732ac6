/*
 * Turns a flashlight element on when equipped and off when removed, by passing true or false to
 * its confirm method. The type set in Awake is what the store matches against saved purchases.
 */
using UnityEngine;

public class FlashLight : Item {

	private const string NAME = "FlashLight";
	public FlashLightElement flashLight;

	private void Awake()
	{
		this.type = Item.ItemType.FlashLight;
	}
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		flashLight.ConfirmFlashLight(true);
	}
	
	protected override void Unregister()
	{		
		flashLight.ConfirmFlashLight(false);
	}

	public override string description
	{
		get { return "Flash light illuminate way befor you. It like ray in dark world."; }
	}

	public override int price { get { return 600; } }
}
