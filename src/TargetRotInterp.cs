using UnityEngine;

// Turns the target's forward from where it pointed at Init to the one direction given.
public class TargetRotInterp : IMoveInterp
{
	Transform target;
	Vector3 from;
	Vector3 to;

	public TargetRotInterp(Transform target)
	{
		this.target = target;
	}

	public bool Init(params Vector3[] points)
	{
		from = target.forward;
		to = points[points.Length - 1];
		return true;
	}

	public Vector3 PathInterpolation(float t)
	{
		return Vector3.Slerp(from, to, t);
	}
}
