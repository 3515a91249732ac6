/*
 * Every frame, moves this object onto the target's horizontal position while keeping its own
 * height.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public Transform target;
	
	private void Update()
	{
		Vector3 delta = this.target.position - this.transform.position;
		delta.y = 0;
		this.transform.position += delta;
	}
}
