/*
 * Base for equippable items. ConfirmProperties and DeleteProperties check the use flag, so
 * Register and Unregister run only when the state actually changes. This keeps the subclasses'
 * additive stat changes from being applied twice.
 */
using UnityEngine;

public abstract class Item : AObject, IBuyable {
	
	public enum ItemType {Sute, Gun, Fins, AirTanks, FlashLight, Radar, MedKit};
	/// <summary>
	/// Lists every enum value. The store uses it to map saved names back to types, and as the full
	/// bought set in non-free builds.
	/// </summary>
	public static ItemType[] types = {ItemType.Sute, ItemType.Gun, ItemType.Fins, ItemType.AirTanks, ItemType.FlashLight, ItemType.Radar, ItemType.MedKit};
	public ItemType type;
	private bool use;
	
	public bool isUsed { get { return use; } }
	public virtual string description { get { return string.Empty; } }
	
	protected abstract void Register();
	protected abstract void Unregister();
	
	public virtual string GetName()
	{
		return string.Empty;
	}
	
	public void ConfirmProperties()
	{
		if (use) return;
		use = true;
		Register();
	}
	
	public void DeleteProperties()
	{
		if (!use) return;
		use = false;
		Unregister();
	}
	
	public virtual int price { get { return 0; } }
}
