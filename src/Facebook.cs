/*
 * Abstract base for posting services. Subclasses implement Post and report the outcome through
 * onPosted or onFailed via the protected notify helpers. MethodField names the keys callers put in
 * the post dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class Facebook : Creatable {
    public event Action<Facebook> onPosted;
    public event Action<Facebook> onFailed;
    public enum MethodField {
        message,
        picture,
        link,
        name,
        caption,
        description
    }
    public abstract void Post (Dictionary<string,string> param);

    protected void NotifyPosted () {
        if(onPosted!=null) {
            onPosted(this);
        }
    }

    protected void NotifyFailed () {
        if(onFailed!=null) {
            onFailed(this);
        }
    }
}
