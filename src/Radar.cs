/*
 * Switches the radar element on when equipped and off when removed, by passing true or false to
 * its confirm method. The type set in Awake is the key the store uses.
 */
using UnityEngine;

public class Radar : Item {

	private const string NAME = "Radar";
	public RadarElement radar;

	private void Awake()
	{
		this.type = Item.ItemType.Radar;
	}
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		radar.ConfirmRadar(true);
	}
	
	protected override void Unregister()
	{		
		radar.ConfirmRadar(false);
	}

	public override string description
	{
		get { return "Radar show you all fish around. None can escape."; }
	}

	public override int price { get { return 600; } }
}
