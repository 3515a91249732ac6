/*
 * Base for result publishers. Subclasses implement PostResult and call NotifyPosted or
 * NotifyFailed, which raise the events with the publisher itself as argument.
 */
using UnityEngine;
using System;

public abstract class Publisher : Creatable {

	public event Action<Publisher> onPosted;
	public event Action<Publisher> onFailed;

	public abstract void PostResult(Statistic.Result result);

	protected void NotifyPosted()
	{
		if (onPosted != null) onPosted(this);
	}

	protected void NotifyFailed()
	{
		if (onFailed != null) onFailed(this);
	}
}
