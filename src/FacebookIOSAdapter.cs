/*
 * Posts through a fresh iOS Facebook plugin object on each Post call: the object is created, wired
 * to callbacks, connected with the configured app id, and asked to post. Cancel and failure both
 * report failure. Each callback notifies listeners and then closes its plugin object.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookIOSAdapter : Facebook {
    private string appID;

    protected override void OnCreate () {
        appID=Constants.current.facebookIOSAppID;
    }

    public override void Post (Dictionary<string,string> param) {
        FacebookIOS facebook=FacebookIOS.Create();
        Register(facebook);
        facebook.Connect(appID);
        // All six MethodField keys must be present in param, or the indexer throws
        // KeyNotFoundException.
        facebook.Post(
             param[MethodField.message.ToString()],
             param[MethodField.name.ToString()],
             param[MethodField.link.ToString()],
             param[MethodField.picture.ToString()],
             param[MethodField.caption.ToString()],
             param[MethodField.description.ToString()]
            );
    }

    private void Register (FacebookIOS fb) {
        fb.onCanceled=OnFailed;
        fb.onFailed=OnFailed;
        fb.onPosted=OnSuccess;

    }

    private void OnFailed (FacebookIOS fb) {
        NotifyFailed();
        fb.Close();
    }

    private void OnSuccess (FacebookIOS fb) {
        NotifyPosted();
        fb.Close();
    }


}
