/*
 * Watches the whole population with a CheckAround check on the owner and finishes on the first
 * fish seen. The pre action runs before the check is registered, and the seen fish is handed to
 * the post action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LookingForAllFish : FishBehavior {
	Fish owner;
	CheckBehavior<IDamageable> checkBehavior;

	IDamageable seenFish = null;
	
	protected override void OnActive(Fish source) {
		owner = source;
		checkBehavior = new CheckAround<IDamageable>(owner, GetAll);
		checkBehavior.Saw += OnSaw;
		
		
		if(preAction != null) preAction.Action(owner);
		
		owner.AddBehavior(checkBehavior);
	}

    IList<IDamageable> GetAll() {
	    // An empty array when no population exists, so the check finds nothing.
	    return Population.current != null ? Population.current.all : new IDamageable[0];
	}

	void OnSaw (IDamageable fish) {
        seenFish = fish;
		Finish(owner);
	}
	
	protected override void OnDeactive() {	
        owner.RemoveBehavior(checkBehavior);
		checkBehavior.Saw -= OnSaw;
		checkBehavior = null;
	}

	public override void OnPostAction() {
		if(postAction != null) postAction.Action(owner, seenFish);
	}
}
