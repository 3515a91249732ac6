using UnityEngine;

// The waypoint a fish swims to; near once the fish is within the radius.
public class RallyPoint
{
	public Vector3 position;
	public readonly Transform ownerTransform;
	// Squared radius.
	public readonly float bound;

	public RallyPoint(Transform ownerTransform, float radius)
	{
		this.ownerTransform = ownerTransform;
		bound = radius * radius;
		position = ownerTransform.position;
	}

	public bool isNear()
	{
		return (ownerTransform.position - position).sqrMagnitude < bound;
	}
}
