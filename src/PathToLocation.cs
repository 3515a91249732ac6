/*
 * Lists the indicator points of the path drawn between a source level and a destination level.
 */
using UnityEngine;

public class PathToLocation : MonoBehaviour {
    public UIIndicator[] uiiPathPoint;
    public Level.Type toScene;
    public Level.Type fromScene;
}
