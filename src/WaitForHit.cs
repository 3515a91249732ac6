/*
 * Finishes when the owner is hit while its health is still above zero, and passes the attacker to
 * the post action. Hits that leave health at zero or below are ignored.
 */
using UnityEngine;

public class WaitForHit : FishBehavior {
    Fish owner;
    IPredator predator;
	
	protected override void OnActive(Fish source) {
		owner = source;
        owner.GetHit += OnGetHit;
		
		if(preAction != null) preAction.Action(owner);
	}

    void OnGetHit(Fish source, IPredator predator) {

        if (owner.healthValue <= 0) return;

        this.predator = predator;
		Finish(owner);
    }

    protected override void OnDeactive() {
        if(owner != null)owner.GetHit -= OnGetHit;
	}

    public override void OnPostAction() {
        if(postAction != null) postAction.Action(owner, predator);
    }
}
