/*
 * On a scare, ends the current movement and flees the predator with a boost.
 */
using UnityEngine;

public class Prey : Fish, IPrey
{
	public void Scarry(IPredator predator)
	{
		moveStrategy.Stop();
		moveStrategy = new RunAwayStrategy(rallyPointObj, predator.go.transform, distance);
		Boost();
	}
}
