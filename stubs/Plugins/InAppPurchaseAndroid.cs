// Stands in for the Android in-app billing plugin: billing is supported, every purchase fails unpaid.
using System;
using UnityEngine;

public class InAppPurchaseAndroid : MonoBehaviour
{
	public enum ResponseCode { Ok, UserCanceled, Error }

	// Fields, not events, so that a test can raise a success itself.
	public Action<InAppPurchaseAndroid> OnSupported;
	public Action<InAppPurchaseAndroid, ResponseCode> OnUnsupported;
	public Action<InAppPurchaseAndroid, string> OnSuccess;
	public Action<InAppPurchaseAndroid, string, ResponseCode> OnFailed;

	public void CheckSupported()
	{
		if(OnSupported != null) OnSupported(this);
	}

	public void Purchase(string item)
	{
		if(OnFailed != null) OnFailed(this, item, ResponseCode.UserCanceled);
	}
}
