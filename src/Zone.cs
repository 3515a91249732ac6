/*
 * A spherical region in the path graph. Gates add themselves here during their init. Containment
 * compares squared distance with a squared radius cached in onAwake. findThroughGate hops through
 * gates into neighbouring zones.
 */
using UnityEngine;
using System.Collections;

public class Zone : AObject {

	public Color color;
	public float radius;
	/// <summary>
	/// Cached once in onAwake, so later changes to radius do not affect isContain.
	/// </summary>
	private float squaredRadius;
	private Gate[] zoneGates = new Gate[0];
	
	public Gate[] gates { get { return this.zoneGates; } }
	public Vector3 point { get { return this.randomPoint(this.radius); } }
	/// <summary>
	/// Throws if the zone has no gates, since Random.Range(0, 0) returns 0.
	/// </summary>
	private Gate randomGate { get { return this.zoneGates[Random.Range(0, this.zoneGates.Length)]; } }

	protected override void onAwake()
	{
		this.squaredRadius = this.radius * this.radius;
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = this.color;
		Gizmos.DrawWireSphere(this.transform.position, this.radius);
	}

	/// <summary>
	/// Copies the array and grows it by one on each call. A gate added twice appears twice.
	/// </summary>
	public void addGate(Gate gate)
	{
		ArrayList array = new ArrayList(this.zoneGates);
		array.Add(gate);
		this.zoneGates = (Gate[])array.ToArray(typeof(Gate));
	}
	
	public bool isContain(Vector3 point)
	{
		return (this.position - point).sqrMagnitude < this.squaredRadius;
	}

	/// <summary>
	/// Returns the first gate other than arg, or null when there is none.
	/// </summary>
	public Gate getAnotherGate(Gate arg)
	{
		foreach (Gate gate in this.zoneGates)
		{
			if (gate != arg) return gate;
		}
		return null;
	}
	
	/// <summary>
	/// Takes up to 'path' hops: it crosses the gate into the other zone, then continues from that
	/// zone's first other gate. It stops and returns the current zone when the gate is null, no
	/// other zone exists, or path reaches 0. Example: path 0 returns this zone.
	/// </summary>
	public Zone findThroughGate(Gate gate, int path)
	{
		if (gate != null && path > 0)
		{
			Zone zone = gate.getAnotherZone(this);
			if (zone != null) return zone.findThroughGate(zone.getAnotherGate(gate), path-1);
		}
		return this;
	}
}
