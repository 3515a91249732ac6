/*
 * Scans for predators with a CheckAround check on the owner and finishes when one is seen. The pre
 * action runs first, the predator is kept for the post action, and deactivation unhooks and drops
 * the check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LookingForPredators : FishBehavior {
	Fish owner;
	CheckBehavior<IPredator> checkBehavior;

	IPredator predator = null;
	
	protected override void OnActive(Fish source) {
		owner = source;
		checkBehavior = new CheckAround<IPredator>(owner, GetPredators);
		checkBehavior.Saw += OnSaw;
		
		if(preAction != null) preAction.Action(owner);
		
		owner.AddBehavior(checkBehavior);
	}
	
	IList<IPredator> GetPredators() {
	    // Without a population, an empty list keeps the check from seeing anything.
	    return Population.current != null ? Population.current.predators : new IPredator[0];
	}

	void OnSaw (IPredator predator) {
        this.predator = predator;
		Finish(owner);
	}
	
	protected override void OnDeactive() {	
        owner.RemoveBehavior(checkBehavior);
		checkBehavior.Saw -= OnSaw;
		checkBehavior = null;
	}

	public override void OnPostAction() {
	 	if(postAction != null) postAction.Action(owner, predator);
	}
}
