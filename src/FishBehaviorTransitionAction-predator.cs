/*
 * Transition actions that a behaviour chain runs on a Predator; the last one works on any Fish.
 * Most stop the current move strategy and install a new one. Attack pursues the transform of
 * args[0] with the jaw, Bite and Lose return to wandering around the rally point, and Hit deals
 * the predator's damage to args[0]. Lightning spawns an effect, flees from args[0] and damages
 * nearby population members. NothingToDo only resumes wandering.
 */
using System;
using UnityEngine;

public class AttackBehaviorAction : TransitionBehaviorAction {	
	public override void Action	(Fish source, params object[] args)
	{
		IDamageable target = args[0] as IDamageable;
        Predator predator = source as Predator;

        predator.Attack (target);
		
		predator.moveStrategy.Stop();
		predator.moveStrategy = new PursueStrategy(predator.rallyPointObj, predator.jaw, target.go.transform);
	}
}

public class BiteBehaviorAction : TransitionBehaviorAction {	
	public override void Action	(Fish source, params object[] args)
	{
        Predator predator = source as Predator;

        predator.Bite ();

		predator.moveStrategy.Stop();		
		predator.moveStrategy = new WalkAriundStrategy(predator.rallyPointObj);
	}
}

public class LoseBehaviorAction : TransitionBehaviorAction {
    public override void Action(Fish source, params object[] args)
	{
        Predator predator = source as Predator;

        predator.LoseTarget();

		predator.moveStrategy.Stop();
		predator.moveStrategy = new WalkAriundStrategy(predator.rallyPointObj);
	}
}
public class HitBehaviorAction : TransitionBehaviorAction
{
    public float demage;

	public override void Action	(Fish source, params object[] args)
	{
		Predator predator = source as Predator;

		IDamageable target = args[0] as IDamageable;

        target.Hit(predator, predator.damage);
	}
}

public class LightningBehaviorAction : TransitionBehaviorAction
{
    public float radius;
    public float nominalDemage;
    public GameObject lightning;

    public override void Action(Fish source, params object[] args)
    {
        Predator predator = source as Predator;
        SoundManager.playOnce(SoundManager.Clip.Lightning);
        Instantiate(lightning, predator.transform.position, predator.rotation);

        // Compared with squared distances, so no square root is taken per member.
        float squaredRadius = radius * radius;

        predator.moveStrategy.Stop();
        predator.moveStrategy = new RunAwayStrategy(predator.rallyPointObj, (args[0] as IGameObject).go.transform, source.distance);
        if (Population.current != null)
        {
            foreach (IDamageable prey in Population.current.all)
            {
                // The caster is excluded from its own strike.
                if (prey == source) continue;
                float distance = (prey.go.transform.position - predator.transform.position).sqrMagnitude;

                if (distance < squaredRadius)
                {
                    // Damage falls off with distance: the squared distance d divided by radius is
                    // a negative power of pi. With radius 2, d = 0 gives 1 and d = 2 gives about
                    // 0.32.
                    prey.Hit(predator, Mathf.Pow(Mathf.PI, -(distance / radius)));
                }
            }
        }
    }
}

public class NothingToDoBehaviorAction : TransitionBehaviorAction
{
    public override void Action(Fish owner, params object[] args)
    {
        owner.moveStrategy.Stop();
        owner.moveStrategy = new WalkAriundStrategy(owner.rallyPointObj);
    }
}
