using UnityEngine;

// One Bezier curve through the first and last points, the ones between being its control points.
public class BezierCurvesInterp : IMoveInterp
{
	Vector3[] points;

	public bool Init(params Vector3[] points)
	{
		this.points = (Vector3[])points.Clone();
		return points.Length > 0;
	}

	public Vector3 PathInterpolation(float t)
	{
		Vector3[] p = (Vector3[])points.Clone();
		for (int n = p.Length - 1; n > 0; n--)
		{
			for (int i = 0; i < n; i++) p[i] = Vector3.Lerp(p[i], p[i + 1], t);
		}
		return p[0];
	}
}
