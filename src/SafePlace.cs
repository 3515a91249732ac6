using System;
using UnityEngine;

// A shelter: every predator that swims within radius of it is reported through the shared event.
public class SafePlace : MonoBehaviour
{
	public static event Action<Predator> PredatorInSafePlace;

	public float radius;

	void FixedUpdate()
	{
		if (PredatorInSafePlace == null) return;
		foreach (Predator predator in Population.current.predatorFishes)
		{
			if ((predator.position - transform.position).sqrMagnitude < radius * radius) PredatorInSafePlace(predator);
		}
	}

	void OnDestroy()
	{
		// The event is static: pursuits of a finished scene must not outlive it.
		PredatorInSafePlace = null;
	}
}
