/*
 * Equipping raises the player's maximum air by a fixed amount and rescales the current air so it
 * keeps the same share of the new maximum. Removing the item reverses both changes.
 */
using UnityEngine;

public class AirTanks : Item {
	
	private const string NAME = "AirTranks";
	private const float AIR_VALUE = 60f;
	public Player player;
	
	private void Awake()
	{
		type = Item.ItemType.AirTanks;
	}
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		player.MAX_AIR += AIR_VALUE;
		// Example with an old maximum of 100: the new maximum is 160, and air 50 becomes
		// 50*160/100 = 80. Zero air is left at zero.
		if (player.airValue != 0f) player.airValue *= player.MAX_AIR/(player.MAX_AIR-AIR_VALUE);
	}
	
	protected override void Unregister()
	{		
		player.MAX_AIR -= AIR_VALUE;
		// Divides by the same ratio used on equip, so with the maximum back at 100, air 80 returns
		// to 50.
		player.airValue /= (player.MAX_AIR+AIR_VALUE)/player.MAX_AIR;
	}

	public override string description
	{
		get { return "Use bigger air tranks allows you stay longer underwater."; }
	}

	public override int price { get { return 1000; } }
}
