// Part of the engine stand-in: Transform, a TRS node with a parent and ordered children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform p;
		internal List<Transform> children = new List<Transform>();

		internal Transform()
		{
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return p == null ? lp : p.TransformPoint(lp); }
			set { lp = p == null ? value : p.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return p == null ? lr : p.rotation * lr; }
			set { lr = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}

		internal Vector3 lossyScale { get { return p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return p; }
			set
			{
				Vector3 wp = position, s = lossyScale;
				Quaternion wr = rotation;
				if (p != null) p.children.Remove(this);
				p = value;
				if (p != null) p.children.Add(this);
				position = wp;
				rotation = wr;
				ls = p == null ? s : Div(s, p.lossyScale);
			}
		}

		/// <summary>
		/// Only a getter in this stub; Unity's Transform.eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Rotate(Vector3 eulerAngles)
		{
			lr = lr * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			lr = lr * Quaternion.AngleAxis(angle, axis);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}

		/// <summary>
		/// Internal in this stub, as is lossyScale; both are public in Unity.
		/// </summary>
		internal Vector3 TransformPoint(Vector3 v)
		{
			v = lp + lr * Vector3.Scale(ls, v);
			return p == null ? v : p.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			if (p != null) position = p.InverseTransformPoint(position);
			return Div(Quaternion.Inverse(lr) * (position - lp), ls);
		}

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
