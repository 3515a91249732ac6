using System;
using UnityEngine;

/// <summary>
/// The source must be a Prey and args[0] the predator it flees; it speeds up after switching
/// strategy.
/// </summary>
public class ScarryBehaviorAction : TransitionBehaviorAction {
    public override void Action(Fish source, params object[] args)
    {
        Prey predator = source as Prey;
        IPredator pred = args [0] as IPredator;

        source.moveStrategy.Stop();
        source.moveStrategy = new RunAwayStrategy(predator.rallyPointObj, pred.go.transform, predator.distance);

        predator.Boost();
    }
}
