/*
 * Precomputes a gate chain for every ordered pair of gates and stores it in a matrix indexed by
 * the gate indices assigned here. A query resolves both points to zones and tries every pairing of
 * their gates. Each pairing's cost is the legs from the start point and to the end point plus the
 * stored chain. The result is a random point inside each gate of the best chain, followed by the
 * destination.
 */
using UnityEngine;
using System.Collections;

public class PathFinder {
	
	/// <summary>
	/// One array holding a cell per ordered gate pair; the finder always creates it with equal
	/// width and height.
	/// </summary>
	private class Matrix
	{
		private int height;
		private Path[] array;

		public Matrix(int width, int height)
		{
			this.height = height;
			this.array = new Path[width * height];
		}

		public void put(int x, int y, Path paths)
		{
			this.array[y * height + x] = paths;
		}
		
		public Path get(int x, int y)
		{
			return this.array[y * height + x];
		}
	}

	/// <summary>
	/// Built from gates collected from the destination back to the start. The constructor reverses
	/// them so they run start to end, and distance sums the straight gaps between neighbours.
	/// Example: gates at x = 0, 3 and 7 give 7. A single gate gives zero.
	/// </summary>
	private class Path
	{
		public float distance;
		public Gate[] gates;

		public Path(ArrayList array)
		{
			int length = array.Count;
			this.gates = new Gate[length];
			for (int i=0; i<length; i++)
			{
				this.gates[i] = (Gate)array[length - 1 - i];
			}
			this.distance = 0;
			for (int i=0; i<this.gates.Length-1; i++)
			{
				this.distance += Vector3.Distance(this.gates[i].position, this.gates[i+1].position);
			}
		}

		/// <summary>
		/// Gate points are sampled again on every call, so two calls on one path give different
		/// points. The destination is always appended last.
		/// </summary>
		public Vector3[] getPoints(Vector3 to)
		{
			Vector3[] points = new Vector3[this.gates.Length + 1];
			for (int i=0; i<this.gates.Length; i++)
			{
				points[i] = this.gates[i].point;
			}
			points[points.Length - 1] = to;
			
			return points;
		}
	}

	private Gate[] gates;
	private Zone[] zones;
	private Matrix matrix;

	public PathFinder()
	{
		// Each gate's index is its position in this array, which the matrix and the back-link
		// array depend on.
		GameObject[] buffer = GameObject.FindGameObjectsWithTag(Tags.Gate);
		this.gates = new Gate[buffer.Length];
		for (int i=0; i<buffer.Length; i++)
		{
			this.gates[i] = (Gate)buffer[i].GetComponent(typeof(Gate));
			this.gates[i].init(i);
		}
		this.matrix = new Matrix(this.gates.Length, this.gates.Length);
		// Runs all n*n searches at construction. The diagonal holds a one-gate path of zero
		// length.
		for (int i=0; i<this.gates.Length; i++)
		{
			for (int j=0; j<this.gates.Length; j++)
			{
				this.matrix.put(i, j, this.findPath(this.gates[i], this.gates[j]));
			}
		}
		buffer = GameObject.FindGameObjectsWithTag(Tags.Zone);
		this.zones = new Zone[buffer.Length];
		for (int i=0; i<buffer.Length; i++)
		{
			this.zones[i] = (Zone)buffer[i].GetComponent(typeof(Zone));
		}
	}
	
	public Zone[] mapZones { get { return this.zones; } }
	public Gate[] mapGates { get { return this.gates; } }

	/// <summary>
	/// Returns the first zone that contains the point. Otherwise it returns the zone whose edge is
	/// nearest, measured as centre distance minus radius. Example: 12 from a radius-10 zone (2)
	/// beats 5 from a radius-1 zone (4). Returns null only when there are no zones.
	/// </summary>
	public Zone getZone(Vector3 point)
	{
		foreach (Zone zone in zones)
		{
			if (zone.isContain(point)) return zone;
		}
		float minDistance = float.PositiveInfinity;
		Zone minZone = null;
		foreach (Zone zone in zones)
		{
			float distance = Vector3.Distance(zone.position, point) - zone.radius;
			if (distance < minDistance)
			{
				minDistance = distance;
				minZone = zone;
			}
		}
		return minZone;
	}

	public Vector3[] getPath(Vector3 from, Vector3 to)
	{		
		Zone fromZone = getZone(from);
		Zone toZone = getZone(to);
		if (fromZone != null && toZone != null)
		{
			// Inside one zone, the path is just the destination.
			if (fromZone == toZone) return new Vector3[] { to };
			return getPath(new WorldPoint(fromZone, from), new WorldPoint(toZone, to));
		}
		return null;
	}

	/// <summary>
	/// Each pairing's cost is start point to start gate, plus the stored chain, plus target gate to
	/// end point; the smallest wins. Returns null if either zone has no gates or no pairing has a
	/// stored chain.
	/// </summary>
	public Vector3[] getPath(WorldPoint from, WorldPoint to)
	{
		Path path = null;
		Path minPath = null;
		float minDistance = float.PositiveInfinity;
		foreach (Gate targetGate in to.zone.gates)
		{
			float lastLength = Vector3.Distance(targetGate.position, to.position);
			foreach (Gate startGate in from.zone.gates)
			{
				path = this.matrix.get(startGate.index, targetGate.index);
				if (path != null)
				{
					float distance = path.distance + lastLength + Vector3.Distance(startGate.position, from.position);
					if (distance < minDistance)
					{
						minPath = path;
						minDistance = distance;
					}
				}
			}
		}
		if (minPath != null) return minPath.getPoints(to.position);
		else return null;
	}
	
	/// <summary>
	/// Depth-first walk from 'from': the most recently pushed gate is taken next. Its neighbours
	/// through each of its zones are pushed unless already waiting, and back records which gate
	/// pushed each one. Whenever 'to' is on top, the back links are followed to build a chain. The
	/// shortest chain collected is returned, or null if 'to' was never reached.
	/// </summary>
	private Path findPath(Gate from, Gate to)
	{
		ArrayList paths = new ArrayList();
		ArrayList buffer = new ArrayList();
		ArrayList handled = new ArrayList();
		Gate[] back = new Gate[this.gates.Length];
		buffer.Add(from);
		while (buffer.Count != 0) 
		{
			Gate gate = (Gate)buffer[buffer.Count - 1];
			// A gate stays on the stack after expansion and is only popped when it surfaces again
			// as handled.
			if (handled.Contains(gate))
			{	
				buffer.Remove(gate);
			}
			else if (gate != to)
			{
				foreach (Zone zone in gate.zones)
				{	
					foreach (Gate pair in zone.gates)
					{
						if (pair != gate && !buffer.Contains(pair)) 
						{
							// A later push of the same neighbour overwrites this link.
							back[pair.index] = gate;
							buffer.Add(pair);
						}
					}
				}
				handled.Add(gate);
			}
			else
			{
				// Collects gates from 'to' back along the links until one has no link. Path then
				// reverses the order.
				ArrayList array = new ArrayList();
				Gate iterator = gate;
				do {
					array.Add(iterator);
					iterator = back[iterator.index];
				} while (iterator != null);
				paths.Add(new Path(array));
				// 'to' is popped without being expanded or marked handled, so other routes can
				// reach it again.
				buffer.Remove(gate);
			}
		}
		Path minPath = null;
		float minDistance = float.PositiveInfinity;
		foreach (Path path in paths)
		{
			if (path.distance < minDistance) 
			{
				minPath = path;
				minDistance = path.distance;
			}
		}
		return minPath;
	}
}
