/*
 * Each time its delay ends, this moves the rally point distance units from the fish, straight away
 * from the threat. Once the threat is gone, the point stays where it was.
 */
using UnityEngine;

public class RunAwayStrategy : FishMovementStrategy
{
	Transform from;
	float distance;

	public RunAwayStrategy(RallyPoint rallyPoint, Transform from, float distance) : base(rallyPoint)
	{
		this.from = from;
		this.distance = distance;
	}

	protected override void OnDelayEnded(Timer t, float deltaTime)
	{
		if (from == null) return;
		Vector3 owner = rallyPoint.ownerTransform.position;
		rallyPoint.position = owner + (owner - from.position).normalized * distance;
	}
}
