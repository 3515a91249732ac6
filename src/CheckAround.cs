using System;
using System.Collections.Generic;
using UnityEngine;

// Sees what its owner can see, the owner itself excepted.
public class CheckAround<T> : CheckBehavior<T> where T : IGameObject
{
	Fish owner;

	public CheckAround(Fish owner, Func<IList<T>> candidates) : base(candidates)
	{
		this.owner = owner;
	}

	protected override bool Check(Transform candidate)
	{
		return candidate != owner.transform && owner.CanSee(candidate);
	}
}
