/*
 * Offers one item from a pool that the player hasn't bought yet, with buy and continue buttons. A
 * per-scene index stored in PlayerPrefs marks the current offer, and SetNextItem moves it past
 * bought items. RegisterButtons moves that item's view under this screen. Buying goes through the
 * purchase controller with the buttons off until a result arrives: success records the item and
 * opens the inventory, while failure restores the buttons.
 */
using UnityEngine;
using System;

public class RecommendationController : MenuController 
{	
	public UIButton uibBuy;
	public UIButton uibContinue;
	
	public RecommendationController temp;
	
	public UIDictionary uidItems;
		
	public UITextView fishBucks;
	
	public ItemStore itemStore;
	
	public PurchaseController purchaseController;
	public Item.ItemType[] itemPool;
	public Vector3 itemPosition;
	public MenuController mcInventory;
	
	int index
	{
		get {return PlayerPrefs.GetInt(Constants.RECOMMENDATION + Level.current.type ,0);}
		set {PlayerPrefs.SetInt(Constants.RECOMMENDATION + Level.current.type ,value);}
	}
	
	ItemInfo itemInfo;
	
	public bool SetNextItem()
	{
		var items = itemStore.GetBoughtItems();
		// Scans the pool once, wrapping from the stored index; e.g. index 2 in a pool of 4 checks
		// 2, 3, 0, 1. When every item is bought it returns false and leaves the index unchanged.
		for(int i = index; i < index + itemPool.Length; i++)
		{
			if(!items.Contains(itemPool[i % itemPool.Length]))
			{
				index = i % itemPool.Length;
				return true;
			}
		}
		
		return false;
	}
	
	protected override void RegisterButtons ()
	{		
		itemInfo = uidItems.GetElement(itemPool[index].ToString()) as ItemInfo;
		uibBuy = itemInfo.uiButton;
		
		uilCurrent.AddElement(itemInfo);	
		UIManager.current.AddElement(itemInfo);
		
		itemInfo.transform.parent = transform;
		itemInfo.transform.localPosition = itemPosition;
		
		uilCurrent.AddElement(itemInfo);
		
		fishBucks.text = string.Format(Constants.current.numFormat, Burse.current.ShowMoney());
		Register();
	}
	
	protected override void UnRegisterButtons ()
	{
		uibBuy.onClicked -= OnButtonClicked;
		uibContinue.onClicked -= OnButtonClicked;
	}
	
	void Register()
	{
		uibBuy.onClicked += OnButtonClicked;
		uibContinue.onClicked += OnButtonClicked;
	}
	
	void OnButtonClicked(UIButton b)
	{
		SoundManager.playOnce(SoundManager.Clip.Click);

		// Pressing buy on an item already owned goes to the inventory, the same as continue.
		if((b.GetInstanceID() == uibBuy.GetInstanceID()) && !itemStore.ContainsItem(itemInfo.item.type))
			BuyItem(itemInfo.itemName);
		else
			DelegateControl(mcInventory);
	}

	void BuyItem(string item)
	{
		UnRegisterButtons();
		purchaseController.OnPurchasedJob = OnSuccess;
		purchaseController.OnFailedJob = OnFailed;
		purchaseController.BuyItem(item);
	}

	void OnFailed(string message)
	{
		Register();
	}

	void OnSuccess(string message)
	{
		itemStore.BuyItem(itemInfo.item);
		DelegateControl(mcInventory);
	}
}
