/*
 * Each Job polls the predicate and raises EventHappened on every call where it returns true.
 */
using System;

public class EventBehavior : IBehavior
{
	public event Action EventHappened;

	Func<bool> predicate;

	public EventBehavior(Func<bool> predicate)
	{
		this.predicate = predicate;
	}

	public void Job()
	{
		if (predicate() && EventHappened != null) EventHappened();
	}
}
