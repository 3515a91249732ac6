/*
 * Equipping switches both mask views to the improved UV rectangles and raises the player's armor
 * by one. Removing it restores the usual rectangles and lowers armor by one.
 */
using UnityEngine;

public class Sute : Item {

	private const string NAME = "Sute";
	private const float ARMOR = 1f;
	/// <summary>
	/// UV rectangles for the mask views: the usual pair is shown without the item and the improved
	/// pair with it.
	/// </summary>
	public Rect uvUsualMaskUp;
	public Rect uvUsualMaskDown;
	public Rect uvImproveMaskUp;
	public Rect uvImproveMaskDown;
	public Player player;
	public UIView uivMaskUp, uivMaskDown;
	
	private void Awake()
	{
		this.type = Item.ItemType.Sute;
	}
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		uivMaskUp.uv = uvImproveMaskUp;
		uivMaskDown.uv = uvImproveMaskDown;
		player.ArmoreValue++;
	}
	
	protected override void Unregister()
	{		
		uivMaskUp.uv = uvUsualMaskUp;
		uivMaskDown.uv = uvUsualMaskDown;
		player.ArmoreValue--;
	}

	public override string description
	{
		get { return "Diving sute give you more armor. Good news, you can endure more hits."; }
	}

	public override int price { get { return 800; } }
}
