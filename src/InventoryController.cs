/*
 * Pre-dive inventory: on entry each card is marked bought from the store's contents, a click on an
 * unowned item spends fish bucks to buy it, and Continue goes on to the HUD.
 */
using UnityEngine;

public class InventoryController : MenuController
{
	public UIButton uibContinue;
	public ItemStore itemStore;
	public ItemInfo[] items;
	
	public MenuController mcHUD;
	
	protected override void RegisterButtons()
	{
		uibContinue.onClicked += OnButtonClicked;
		foreach(ItemInfo info in items)
		{
			info.uiButton.onClicked += OnItemClicked;
			info.isBought = itemStore.ContainsItem(info.item.type);
		}
	}
	
	protected override void UnRegisterButtons()
	{
		uibContinue.onClicked -= OnButtonClicked;
		foreach(ItemInfo info in items)
			info.uiButton.onClicked -= OnItemClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		DelegateControl(mcHUD);
	}
	
	// A card whose item is not held buys it with fish bucks; too few change nothing.
	void OnItemClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);
		
		foreach(ItemInfo info in items)
		{
			// Cards of other buttons are skipped, and so are items already in the store, so an
			// owned item is not charged again.
			if(b.GetInstanceID() != info.uiButton.GetInstanceID() || itemStore.ContainsItem(info.item.type))
				continue;
			
			if(Burse.current.GetSomeMoney(info.item.price))
			{
				itemStore.BuyItem(info.item);
				info.isBought = true;
			}
			return;
		}
	}
}
