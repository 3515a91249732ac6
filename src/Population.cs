using System.Collections.Generic;
using UnityEngine;

// Everyone in the water: fish and the player join on Awake and leave on death or destruction.
// Every list is a fresh array, so a caller may kill while it walks one.
public class Population : MonoBehaviour
{
	static Population population;

	List<IDamageable> members = new List<IDamageable>();

	public static Population current
	{
		get
		{
			if (population == null)
			{
				population = FindObjectOfType(typeof(Population)) as Population;
			}
			if (population == null)
			{
				population = new GameObject("Population").AddComponent<Population>();
			}
			return population;
		}
	}

	public static void Join(IDamageable member)
	{
		current.members.Add(member);
	}

	public static void Leave(IDamageable member)
	{
		// Not current: a population gone with its scene is not made again.
		if (population != null) population.members.Remove(member);
	}

	public IDamageable[] all { get { return members.ToArray(); } }
	public IPredator[] predators { get { return Select<IPredator>(); } }
	public IPrey[] preys { get { return Select<IPrey>(); } }
	public Predator[] predatorFishes { get { return Select<Predator>(); } }
	public Fish[] fishes { get { return Select<Fish>(); } }

	T[] Select<T>()
	{
		List<T> list = new List<T>();
		foreach (IDamageable member in members)
		{
			if (member is T) list.Add((T)member);
		}
		return list.ToArray();
	}
}
