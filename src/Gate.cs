/*
 * Gates link zones for the path finder. init records the gate's index and adds the gate to each of
 * its zones. The queries find a zone shared with another gate, or the zone on the other side.
 */
using UnityEngine;

public class Gate : AObject {

	public Zone[] zones;

	public float radius;
	public Color color;

	private int gateIndex;	
	
	public int index { get { return this.gateIndex; } }
	/// <summary>
	/// Each read gives a fresh point from randomPoint using this gate's radius.
	/// </summary>
	public Vector3 point { get { return this.randomPoint(this.radius); } }

	void OnDrawGizmosSelected()
	{
		Gizmos.color = this.color;
		Gizmos.DrawWireSphere(this.transform.position, this.radius);
		
		Gizmos.color = Color.yellow;
		foreach (Zone zone in this.zones) {
			if (zone != null) Gizmos.DrawLine(this.transform.position, zone.gameObject.transform.position);
		}
	}

	/// <summary>
	/// Must run before any search, because the index addresses the path matrix and the back-link
	/// array, and zones only learn their gates here.
	/// </summary>
	public void init(int index)
	{
		this.gateIndex = index;
		foreach(Zone zone in this.zones) zone.addGate(this);
	}
	
	/// <summary>
	/// Returns the first zone both gates list, or null when they share none.
	/// </summary>
	public Zone getOverallZone(Gate gate)
	{
		foreach (Zone zone in this.zones) {
			foreach (Zone testZone in gate.zones) {
				if (zone == testZone) return zone;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Returns the first zone other than arg, or null when every listed zone equals it.
	/// </summary>
	public Zone getAnotherZone(Zone arg)
	{
		foreach (Zone zone in this.zones) {
			if (zone != arg) return zone;
		}
		return null;
	}
}
