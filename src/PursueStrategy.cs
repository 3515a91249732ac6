using UnityEngine;

public class PursueStrategy : FishMovementStrategy
{
	Transform jaw;
	Transform target;

	public PursueStrategy(RallyPoint rallyPoint, Transform jaw, Transform target) : base(rallyPoint)
	{
		this.jaw = jaw;
		this.target = target;
	}

	protected override void OnDelayEnded(Timer t, float deltaTime)
	{
		// Leads the fish so that its jaw, not its centre, meets the target.
		if (target != null) rallyPoint.position = target.position + rallyPoint.ownerTransform.position - jaw.position;
	}
}
