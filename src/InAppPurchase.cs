/*
 * Abstract purchase service: subclasses start a purchase for an item id and report the outcome
 * through OnSuccess or OnFailed, each passing the item id.
 */
using System;
using UnityEngine;

public abstract class InAppPurchase : Creatable {

    public event Action<InAppPurchase,string> OnSuccess;
    public event Action<InAppPurchase,string> OnFailed;

    public abstract void Purchase (string item);

    protected void NotifySuccess (string item) {
        if(OnSuccess!=null) {
            OnSuccess(this,item);
        }
    }
    protected void NotifyFailed (string item) {
        if(OnFailed!=null) {
            OnFailed(this,item);
        }
    }
}
