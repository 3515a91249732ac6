/*
 * Holds the equipped items, one per type, keyed by the type's name. It persists two
 * separator-joined lists of type names in PlayerPrefs: bought types and the current inventory.
 * Awake collects the scene items whose types were bought, and Start applies their effects. BuyItem
 * adds an item, records the purchase and applies it. On destroy, the inventory keys are written
 * back. In non-free builds every type counts as bought.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemStore : MonoBehaviour, Storage {
	
	private const string ITEMS = "Items";
	private const string INVENTORY = "Inventory";
	
	/// <summary>
	/// Candidate scene items. If several share a type, the last match in Awake replaces the earlier
	/// ones.
	/// </summary>
	public Item[] buyanleItems;
	/// <summary>
	/// Sorted by key, so save writes the type names in that order.
	/// </summary>
	private SortedList<string, Item> items;
	private string separator = ";";

	private void Awake()
	{
		items = new SortedList<string, Item>();
		foreach (Item.ItemType item in GetBoughtItems())
		{
			foreach (Item buyItem in buyanleItems)
			{
				if (buyItem.type == item) AddItem(buyItem);
			}
		}
	}

	private void Start()
	{
		foreach (Item item in items.Values) item.ConfirmProperties();
	}

	private void OnDestroy()
	{
		save();
	}

	public void BuyItem(Item item)
	{
		AddItem(item);
		AddBoughtItem(item.type);
		item.ConfirmProperties();
	}

	/// <summary>
	/// If the type is already held, the old item's effects are removed before it is replaced. The
	/// new item's effects are not applied here; callers do that.
	/// </summary>
	private void AddItem(Item item)
	{
		string key = item.type.ToString();
		if (items.ContainsKey(key)) 
			items[key].DeleteProperties();
		else
			items.Add(key, null);
		items[key] = item;
	}

	public bool ContainsItem(Item.ItemType item)
	{
		return items.ContainsKey(item.ToString());
	}

	/// <summary>
	/// Removes the item's effects before dropping it. A type that is not held is ignored.
	/// </summary>
	public void DeleteItem(Item.ItemType item)
	{
		string key = item.ToString();
		if (!items.ContainsKey(key)) return;
		items[key].DeleteProperties();
		items.Remove(key);
	}

	public void Clear()
	{
		foreach (Item item in items.Values) item.DeleteProperties();
		items.Clear();
	}

	/// <summary>
	/// Example: holding Gun and Fins writes "Fins;Gun". An empty store writes an empty string.
	/// </summary>
	public void save()
	{
		string openInventory = string.Empty;
		foreach (string key in items.Keys)
		{
			openInventory += key + separator;
		}
		// Strips the trailing separator left by the loop.
		if (openInventory.Length > 0) openInventory = openInventory.Remove(openInventory.Length - separator.Length);
		PlayerPrefs.SetString(INVENTORY, openInventory);
	}

	/// <summary>
	/// Removes every held item whose type name is missing from the saved inventory; it never adds
	/// items. Example: holding Gun and Fins with "Gun" saved leaves only Gun. An empty saved string
	/// removes everything, and a missing key changes nothing.
	/// </summary>
	public void load()
	{
		if (!PlayerPrefs.HasKey(INVENTORY))	return;
		// Works on a copy so that DeleteItem can change items while the loop runs.
		SortedList<string, Item> buffer = new SortedList<string, Item>();
		foreach (Item item in items.Values)
		{
			buffer.Add(item.type.ToString(), item);
		}
		string[] inventoryKeys = PlayerPrefs.GetString(INVENTORY).Split(separator[0]);
		foreach (string key in inventoryKeys)
		{
			if (buffer.ContainsKey(key)) buffer.Remove(key);
		}
		foreach (Item item in buffer.Values) DeleteItem(item.type);
	}

	/// <summary>
	/// Records the type only when it is not already in the bought list.
	/// </summary>
	private void AddBoughtItem(Item.ItemType item)
	{
		IList<Item.ItemType> boughtItems = GetBoughtItems();
		foreach (Item.ItemType current in boughtItems) if (item == current) return;
		boughtItems.Add(item);
		WriteBoughtItems(boughtItems);
	}

	public IList<Item.ItemType> GetInventoryItems()
	{
		return GetItemsScope(INVENTORY);
	}

	private void WriteInventoryItems(IList<Item.ItemType> items)
	{
		WriteItemsScope(items, INVENTORY);
	}

	public IList<Item.ItemType> GetBoughtItems()
	{
		return GetItemsScope(ITEMS);
	}

	private void WriteBoughtItems(IList<Item.ItemType> items)
	{
		WriteItemsScope(items, ITEMS);
	}

	/// <summary>
	/// Parses the saved string and keeps only chunks that exactly match a type name. Example:
	/// "Gun;Foo;Radar" yields Gun and Radar. A missing key gives an empty list.
	/// </summary>
	private IList<Item.ItemType> GetItemsScope(string name)
	{
		if (!RuntimeAppInfo.current.isFree) return Item.types;
		List<Item.ItemType> list = new List<Item.ItemType>();
		if (!PlayerPrefs.HasKey(name)) return list;
		
		Dictionary<string, Item.ItemType> buffer = new Dictionary<string, Item.ItemType>();
		foreach (Item.ItemType item in Item.types)
		{
			buffer.Add(item.ToString(), item);
		}
		
		string[] saved = PlayerPrefs.GetString(name).Split(separator[0]);
		foreach (string chunk in saved) if (buffer.ContainsKey(chunk)) list.Add(buffer[chunk]);
		
		return list;
	}

	private void WriteItemsScope(IList<Item.ItemType> items, string name)
	{
		// A null or empty list writes nothing, leaving the stored value as it was.
		if (items == null || items.Count == 0) return;
		string toSave = string.Empty;

		foreach (Item.ItemType item in items) toSave += item + separator;
		toSave = toSave.Remove(toSave.Length - separator.Length);
		PlayerPrefs.SetString(name, toSave);
	}
}
