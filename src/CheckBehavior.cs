using System;
using System.Collections.Generic;
using UnityEngine;

// Each Job raises Saw for the first candidate that passes the check.
public abstract class CheckBehavior<T> : IBehavior where T : IGameObject
{
	public event Action<T> Saw;

	Func<IList<T>> candidates;

	protected CheckBehavior(Func<IList<T>> candidates)
	{
		this.candidates = candidates;
	}

	protected abstract bool Check(Transform candidate);

	public void Job()
	{
		foreach (T candidate in candidates())
		{
			if (Check(candidate.go.transform))
			{
				if (Saw != null) Saw(candidate);
				return;
			}
		}
	}
}
