/*
 * Posts through an Android Facebook plugin component that is created on its own GameObject at
 * creation and destroyed with this adapter. Post stores the parameters. If a login has already
 * succeeded, it posts at once; otherwise it starts a login with publish and photo permissions, and
 * the plugin's login callbacks drive the post. Keys are renamed from the base MethodField names to
 * the plugin's field names before posting. The plugin's post result is reported through the base
 * events.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookAndroidAdapter : Facebook {
    /// <summary>
    /// Every key passed to Post must be one of these MethodField names, or the lookup in
    /// OnLoginSuccess throws KeyNotFoundException; message maps to itself.
    /// </summary>
    private Dictionary<string,string> pseudonyms=new Dictionary<string,string> {
        { MethodField.message.ToString(),MethodField.message.ToString() },
        { MethodField.picture.ToString(),FacebookAndroid.MethodField.picture.ToString() },
        { MethodField.link.ToString(),FacebookAndroid.MethodField.link.ToString() },
        { MethodField.name.ToString(),FacebookAndroid.MethodField.name.ToString() },
        { MethodField.caption.ToString(),FacebookAndroid.MethodField.caption.ToString() },
        { MethodField.description.ToString(),FacebookAndroid.MethodField.description.ToString() },
        };
    private string[] permissions=new string[] { FacebookAndroid.WritePermission.PUBLISH_ACTIONS.ToString(),FacebookAndroid.UserReadPermission.user_photos.ToString(),FacebookAndroid.WritePermission.PUBLISH_STREAM.ToString() };
    private FacebookAndroid facebook;
    private bool logined;
    private string appID;
    /// <summary>
    /// Holds the last parameters passed to Post, which OnLoginSuccess reads, possibly later from
    /// the plugin's login callback.
    /// </summary>
    private Dictionary<string,string> postParam;

    private void OnDestroy () {
        if(facebook!=null) {
            Destroy(facebook.gameObject);
        }
    }

    protected override void OnCreate () {
        facebook=new GameObject("FacebookAndroid").AddComponent<FacebookAndroid>();
        Register(facebook);
        appID=Constants.current.facebookAndroidAppID;
    }

    private void Register (FacebookAndroid fb) {
        fb.onLoginFailed+=OnLoginFailed;
        fb.onLoginSuccess+=OnLoginSuccess;
    }

    public override void Post (Dictionary<string,string> param) {
        postParam=param;
        if(logined) {
            OnLoginSuccess(facebook);
        }else {
            // A false return means the login could not start and is reported as a failure at once;
            // otherwise the result arrives through the registered callbacks.
            if(!facebook.Login(appID,permissions)) {
                OnLoginFailed(facebook);
            }
        }
    }

    private void OnLoginFailed (FacebookAndroid fb) {
        logined=false;
        NotifyFailed();
    }

    private void OnLoginSuccess (FacebookAndroid fb) {
        Dictionary<string,string> param=new Dictionary<string,string>();
        // Remembering the login lets later posts skip logging in again.
        logined=true;
        foreach(KeyValuePair<string,string> kv in postParam) {
            param.Add(pseudonyms[kv.Key.ToString()],kv.Value);
        }
        if(facebook.Post(param)) {
            NotifyPosted();
        }else {
            NotifyFailed();
        }
    }
}
