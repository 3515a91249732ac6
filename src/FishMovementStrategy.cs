using UnityEngine;

// Moves a fish by writing its rally point on every fixed step, until stopped.
public abstract class FishMovementStrategy
{
	protected RallyPoint rallyPoint;

	Timer timer;

	protected FishMovementStrategy(RallyPoint rallyPoint)
	{
		this.rallyPoint = rallyPoint;
		timer = Timer.Create<FixedTimer>(rallyPoint.ownerTransform.gameObject);
		timer.OnTick += OnDelayEnded;
	}

	protected abstract void OnDelayEnded(Timer t, float deltaTime);

	public void Stop()
	{
		if (timer == null) return;
		// Unsubscribed at once: the timer itself goes only at the end of the frame.
		timer.OnTick -= OnDelayEnded;
		timer.Stop();
		timer = null;
	}
}
