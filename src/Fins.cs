/*
 * Equipping adds fixed amounts to the player's boost and default speeds, and removing subtracts
 * the same amounts. A matched pair of calls therefore leaves both speeds unchanged.
 */
using UnityEngine;

public class Fins : Item {

	private const string NAME = "Fins";
	private const float SPEED = 0.5f;
	private const float BOOST = 0.2f;
	public Player player;
	
	private void Awake()
	{
		this.type = Item.ItemType.Fins;
	}
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		player.boostSpeed += BOOST;
		player.defaultSpeed += SPEED;
	}
	
	protected override void Unregister()
	{		
		player.boostSpeed -= BOOST;
		player.defaultSpeed -= SPEED;
	}

	public override string description
	{
		get { return "Fins make you seem faster. More spead - more impressions."; }
	}

	public override int price { get { return 400; } }
}
