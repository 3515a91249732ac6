// Stands in for the iOS StoreKit purchase plugin: every purchase is canceled, unpaid.
using System;

public class InAppPurchaseIOS
{
	public Action<InAppPurchaseIOS, string> onCanceled;
	public Action<InAppPurchaseIOS, string> onFailed;
	public Action<InAppPurchaseIOS, string> onSuccess;

	public static InAppPurchaseIOS Create()
	{
		return new InAppPurchaseIOS();
	}

	public void Buy(string item)
	{
		onCanceled(this, item);
	}

	public void Close()
	{
	}
}
