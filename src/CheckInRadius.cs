using System;
using System.Collections.Generic;
using UnityEngine;

// Sees whatever is within radius of the centre's current position.
public class CheckInRadius<T> : CheckBehavior<T> where T : IGameObject
{
	Transform center;
	float radius;

	public CheckInRadius(Transform center, float radius, Func<IList<T>> candidates) : base(candidates)
	{
		this.center = center;
		this.radius = radius;
	}

	protected override bool Check(Transform candidate)
	{
		return (candidate.position - center.position).sqrMagnitude < radius * radius;
	}
}
