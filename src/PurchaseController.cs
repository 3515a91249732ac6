/*
 * Runs in-app purchases through a platform adapter chosen in Awake, Android or else iOS, and
 * reports the result in a status text and to optional callbacks. BuyItem subscribes the handlers,
 * then buys the item name with a build-specific suffix appended. Whichever result arrives,
 * OnResult removes every subscription, so the next purchase starts fresh. Callbacks receive the
 * item name with the suffix stripped.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PurchaseController : MonoBehaviour
{
    public Action<string> OnPurchasedJob;
    public Action<string> OnFailedJob;

    public UITextView uitvStatus;
    public string messageWait;
    public string messageSuccess;
    public string messageFailed;

    InAppPurchase inAppPurchase;

    string itemSuffix
    {
        get { return Constants.GetDataFromPairArray<RuntimeAppInfo.Type, string>(Constants.current.itemSuffixes, RuntimeAppInfo.current.type); }
    }

    void Awake()
    {
        if(RuntimeAppInfo.current.platform == RuntimePlatform.Android)
            inAppPurchase = Creatable.Create<InAppPurchaseAndroidAdapter>();
        else
            inAppPurchase = Creatable.Create<InAppPurchaseIOSAdapter>();
    }

    protected void RegisterIAP()
    {
        uitvStatus.text = messageWait;

        inAppPurchase.OnSuccess += OnSuccess;
        inAppPurchase.OnFailed += OnFailed;

        // OnResult is added after the specific handlers, so the status and callbacks run before it
        // unsubscribes.
        inAppPurchase.OnSuccess += OnResult;
        inAppPurchase.OnFailed += OnResult;
    }
    protected void UnRegisterIAP()
    {
        inAppPurchase.OnSuccess -= OnSuccess;
        inAppPurchase.OnFailed -= OnFailed;

        inAppPurchase.OnSuccess -= OnResult;
        inAppPurchase.OnFailed -= OnResult;
    }
	
	public void BuyItem(string item)
    {
		RegisterIAP();
        inAppPurchase.Purchase(item + itemSuffix);
    }
	
    void OnFailed(InAppPurchase iap, string item)
    {
        uitvStatus.text = messageFailed;
        if(OnFailedJob != null)
            OnFailedJob(GetItemName(item));
    }

    void OnSuccess(InAppPurchase iap, string item)
    {
        uitvStatus.text = messageSuccess;
        if(OnPurchasedJob != null)
            OnPurchasedJob(GetItemName(item));
    }

    void OnResult(InAppPurchase iap, string item)
    {
        UnRegisterIAP();
    }

    string GetItemName(string response)
    {
        var suffix = itemSuffix;
        // A null or empty suffix, or a response that doesn't end with it, is returned unchanged;
        // e.g. suffix ".pro" turns "bait.pro" into "bait".
        if(suffix == null || suffix == string.Empty || !response.EndsWith(suffix))
            return response;

        return response.Remove(response.LastIndexOf(suffix));
    }
}
