/*
 * Wraps an Android billing plugin component on its own GameObject, created and checked for billing
 * support when this adapter is created. Purchases go through only after the plugin reports
 * support. Before that, or after an unsupported report, Purchase fails at once through the base
 * event. Plugin success and failure callbacks are forwarded with the item name, and response codes
 * are logged.
 */
using UnityEngine;

public class InAppPurchaseAndroidAdapter : InAppPurchase {
    private InAppPurchaseAndroid inAppPurchase;
    /// <summary>
    /// Stays false until the support check's callback arrives, so a purchase made before then fails
    /// immediately.
    /// </summary>
    private bool supported;
    private string iapName="InAppPurchaseAndroid";

    private void OnDestroy () {
        if(inAppPurchase!=null) {
            Destroy(inAppPurchase);
        }
    }

    protected override void OnCreate () {
        inAppPurchase=new GameObject(iapName).AddComponent<InAppPurchaseAndroid>();
        Register(inAppPurchase);
        inAppPurchase.CheckSupported();
    }

    private void Register (InAppPurchaseAndroid iap) {
        iap.OnFailed+=OnFailedOperation;
        iap.OnSuccess+=OnSuccessPurchase;
        iap.OnSupported+=OnBillingSupported;
        iap.OnUnsupported+=OnBillingUnSupported;
    }

    public override void Purchase (string item) {
        if(supported) {
            inAppPurchase.Purchase(item);
        }else {
            NotifyFailed(item);
        }
    }

    private void OnBillingSupported (InAppPurchaseAndroid iap) {
        supported=true;
    }

    private void OnBillingUnSupported (InAppPurchaseAndroid iap,InAppPurchaseAndroid.ResponseCode response) {
        supported=false;
        Debug.Log(response);
    }

    private void OnSuccessPurchase (InAppPurchaseAndroid iap,string itemName) {
        NotifySuccess(itemName);
    }

    private void OnFailedOperation (InAppPurchaseAndroid iap,string itemName,InAppPurchaseAndroid.ResponseCode response) {
        Debug.Log(response);
        NotifyFailed(itemName);
    }
}
