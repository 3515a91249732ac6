using System;
using UnityEngine;

// Watches a pursuit: lost when the target is gone or out of the owner's sight, near when the jaw
// is within the rally point's radius of it.
public class CheckTargetNear : IBehavior
{
	public event Action TargetLose;
	public event Action TargetNear;

	Predator owner;
	RallyPoint rallyPoint;
	Transform jaw;
	Transform target;

	public CheckTargetNear(Predator owner, RallyPoint rallyPoint, Transform jaw, Transform target)
	{
		this.owner = owner;
		this.rallyPoint = rallyPoint;
		this.jaw = jaw;
		this.target = target;
	}

	public void Job()
	{
		if (target == null || !owner.CanSee(target))
		{
			if (TargetLose != null) TargetLose();
		}
		else if ((target.position - jaw.position).sqrMagnitude < rallyPoint.bound)
		{
			if (TargetNear != null) TargetNear();
		}
	}
}
