/*
 * Looks for prey with a CheckAround check on the owner and finishes as soon as one is seen. The
 * prey is stored for the post action, and deactivation removes the check and its Saw handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LookingForPreys : FishBehavior {
	Fish owner;
	CheckBehavior<IPrey> checkBehavior;

	IPrey prey = null;
	
	protected override void OnActive(Fish source) {
		owner = source;
		checkBehavior = new CheckAround<IPrey>(owner, GetPreys);
		checkBehavior.Saw += OnSaw;

		if(preAction != null) preAction.Action(owner);

		owner.AddBehavior(checkBehavior);
	}
	
	IList<IPrey> GetPreys() {
	    // An empty array stands in when there is no population.
	    return Population.current != null ? Population.current.preys : new IPrey[0];
	}
    
	void OnSaw (IPrey prey) {
        this.prey = prey;
		Finish(owner);
	}
	
	protected override void OnDeactive() {	
		owner.RemoveBehavior(checkBehavior);
		checkBehavior.Saw -= OnSaw;
		checkBehavior = null;
	}

    public override void OnPostAction() {
        if(postAction != null) postAction.Action(owner, prey);
    }
}
