/*
 * Makes a Prey flee from the predator in args[0] over its distance, replacing its move strategy,
 * and then boosts it.
 */
using System;
using UnityEngine;

public class ScarryBehaviorAction : TransitionBehaviorAction {
    public override void Action(Fish source, params object[] args)
    {
        Prey prey = source as Prey;
        IPredator predator = args [0] as IPredator;

        source.moveStrategy.Stop();
        source.moveStrategy = new RunAwayStrategy(prey.rallyPointObj, predator.go.transform, prey.distance);

        prey.Boost();
    }
}
