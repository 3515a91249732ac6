/*
 * Keeps a fish fleeing until it stops boosting and can no longer see its pursuer. OnActive picks
 * as pursuer the last predator in the population whose target is this fish, hands it to the pre
 * action, and registers an EventBehavior that polls CheckBoost. When that event fires, the
 * behaviour finishes.
 */
using System;
using UnityEngine;

public class RunAwayBehavior : FishBehavior
{
    IPredator predator;

    Fish owner;
    
    EventBehavior eventBehavior;

    protected override void OnActive(Fish source)
    {
        owner = source;
        
        eventBehavior = new EventBehavior(CheckBoost);
        eventBehavior.EventHappened += OnEventHappened;

        predator = null;
        if (Population.current != null)
        {
            foreach (Predator p in Population.current.predatorFishes)
            {
                // Compares the target's GameObject with the owner's by instance ID. A later match
                // overwrites an earlier one.
                if (p.target != null && p.target.go != null && p.target.go.GetInstanceID() == owner.gameObject.GetInstanceID())
                {
                    predator = p;
                }
            }
        }
        
        // Falls back to the player when no predator is targeting this fish.
        if(predator == null) {
            predator = Player.current;
        }
        
        if (preAction != null) preAction.Action(owner, predator);

        owner.AddBehavior(eventBehavior);
    }

    bool CheckBoost () {
        // While the pursuer is visible the flight continues, whatever the boost state.
        if(predator != null && owner.CanSee(predator.go.transform)) return false;
        return !owner.isBoost;
    }

    void OnEventHappened ()
    {
        Finish(owner);
    }

    protected override void OnDeactive()
    {
        owner.RemoveBehavior(eventBehavior);
        eventBehavior.EventHappened -= OnEventHappened;

        eventBehavior = null;
    }

    public override void OnPostAction()
    {
        if (postAction != null) postAction.Action(owner);
    }
}
