/*
 * Finishes when any population member comes within radius of point, not of the owner. The post
 * action receives that member, but runs only with chance p.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaitForSmbInCollider : FishBehavior {
    public Transform point;
	public float radius;
	public float p = 0.5f;
    Fish owner;	
	CheckBehavior<IDamageable> checkBehavior;

	IDamageable seenFish = null;

	protected override void OnActive(Fish source) {
		owner = source;	
		checkBehavior = new CheckInRadius<IDamageable>(point, radius, GetAll);
		checkBehavior.Saw += OnSaw;
		
		if(preAction != null) preAction.Action(owner);
		
		owner.AddBehavior(checkBehavior);
	}
    
    IList<IDamageable> GetAll() {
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
		// Random.value lies in [0, 1], so p = 0.5 runs the action about half the time, p = 0 never
		// runs it and any p above 1 always does.
		if(postAction != null && Random.value < p) postAction.Action(owner, seenFish);
	}
}
