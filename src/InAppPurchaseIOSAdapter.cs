/// <summary>
/// Buys each item through a fresh iOS purchase plugin object: Purchase creates and wires it, then
/// asks it to buy. Cancel and failure both report failure, and each callback notifies listeners and
/// then closes its plugin object.
/// </summary>
public class InAppPurchaseIOSAdapter : InAppPurchase {
    protected override void OnCreate () {

    }

    private void Register (InAppPurchaseIOS iap) {
        iap.onCanceled=OnFailedPurchase;
        iap.onFailed=OnFailedPurchase;
        iap.onSuccess=OnSuccessPurchase;
    }

    public override void Purchase (string item) {
        InAppPurchaseIOS iap=InAppPurchaseIOS.Create();
        Register(iap);
        iap.Buy(item);
    }

    private void OnSuccessPurchase (InAppPurchaseIOS iap,string itemName) {
        NotifySuccess(itemName);
        iap.Close();
    }

    private void OnFailedPurchase (InAppPurchaseIOS iap,string itemName) {
        NotifyFailed(itemName);
        iap.Close();
    }
}
