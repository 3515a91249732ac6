/*
 * Chases the predator's current target until a CheckTargetNear check reports it near or lost, or
 * the predator enters a safe place. Each outcome replaces nextBehaviors with the matching list
 * before calling Finish, so the chain branches. Only the near outcome runs the post action.
 */
using UnityEngine;

public class PursueBehavior : FishBehavior {
    public FishBehavior[] loseBehaviors;
    public FishBehavior[] nearBehaviors;

    private Predator owner;
    private CheckTargetNear ctnBehavior;

    protected override void OnActive(Fish source)
    {
        owner = source as Predator;

        ctnBehavior = new CheckTargetNear(owner, owner.rallyPointObj, owner.jaw, owner.target.go.transform);

        ctnBehavior.TargetLose += OnLoseTarget;
        ctnBehavior.TargetNear += OnNearTarget;

        // The handler ignores every predator but the owner.
        SafePlace.PredatorInSafePlace += OnPredatorInSafe;
        
        if (preAction != null) preAction.Action(owner, owner.target.go.transform);

        owner.AddBehavior(ctnBehavior);
    }

    void OnLoseTarget() {
        // Overwrites nextBehaviors, so the lose list replaces whatever successors were set before.
        nextBehaviors = loseBehaviors;
        Finish(owner);
    }

    void OnNearTarget() {
        nextBehaviors = nearBehaviors;
        Finish(owner);
    }

    void OnPredatorInSafe(Predator predator) {
        if (predator == owner) OnLoseTarget();
    }
    
    protected override void OnDeactive()
    {
        owner.RemoveBehavior(ctnBehavior);
        ctnBehavior.TargetLose -= OnLoseTarget;
        ctnBehavior.TargetNear -= OnNearTarget;

        SafePlace.PredatorInSafePlace -= OnPredatorInSafe;

        ctnBehavior = null;
    }

    public override void OnPostAction()
    {
        // Tells the outcomes apart by comparing array references.
        if (nextBehaviors == nearBehaviors && postAction != null) postAction.Action(owner);
    }
}
