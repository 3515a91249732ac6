/*
 * Finishes once a population predator comes within radius of the owner's transform, using
 * CheckInRadius instead of CheckAround. The pre action runs before the check is registered, and
 * the predator found goes to the post action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaitForPredators : FishBehavior {
	public float radius;
	
    Fish owner;	
	CheckBehavior<IPredator> checkBehavior;

	IPredator predator = null;
	
	protected override void OnActive(Fish source) {
		owner = source;
		checkBehavior = new CheckInRadius<IPredator>(owner.transform, radius, GetPredators);
		checkBehavior.Saw += OnSaw;

		if(preAction != null) preAction.Action(owner);
		
		owner.AddBehavior(checkBehavior);
	}

	IList<IPredator> GetPredators() {
	    // Without a population, an empty array means nothing is ever in range.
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
