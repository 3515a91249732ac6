/*
 * A read-only pairing of a position with the zone it was resolved to, handed to the gate-level
 * path search.
 */
using UnityEngine;

public class WorldPoint {

	private Zone pointZone;
	private Vector3 pointPosition;

	public WorldPoint(Zone argZone, Vector3 argPoint)
	{
		this.pointZone = argZone;
		this.pointPosition = argPoint;
	}

	public Vector3 position { get { return pointPosition; } }
	public Zone zone { get { return pointZone; } }
}
