/*
 * Equipping adds a fixed damage bonus to the player and puts the upgrade texture on the gun
 * material. Removing it subtracts the bonus and restores the usual texture.
 */
using UnityEngine;

public class Gun : Item {

	private const string NAME = "Gun";
	private const float DAMAGE = 30f;
	public Texture usualTexture;
	public Texture upgradeTexture;
	public Material gunMaterial;
	public Player player;
	
	private void Awake()
	{
		this.type = Item.ItemType.Gun;
	}
	
	public override string GetName()
	{
		return NAME;
	}

	protected override void Register()
	{		
		player.damageValue += DAMAGE;
		gunMaterial.mainTexture = this.upgradeTexture;
	}
	
	protected override void Unregister()
	{		
		player.damageValue -= DAMAGE;
		gunMaterial.mainTexture = this.usualTexture;
	}

	public override string description
	{
		get { return "New gun wih wore damage. Good think for you - bad for predators."; }
	}

	public override int price { get { return 800; } }

	/// <summary>
	/// The texture change is made on the material itself rather than on this object, so the usual
	/// texture is put back when the gun is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		gunMaterial.mainTexture = this.usualTexture;
	}
}
