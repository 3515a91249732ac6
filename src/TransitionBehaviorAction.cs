/*
 * Base for a FishBehavior's pre and post actions, which take optional arguments.
 */
using UnityEngine;

public abstract class TransitionBehaviorAction : MonoBehaviour
{
    public abstract void Action(Fish source, params object[] args);
}
