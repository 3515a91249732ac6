/*
 * Contract for path interpolation: Init takes any number of Vector3 points and returns a bool, and
 * PathInterpolation maps a float to a Vector3.
 */
using UnityEngine;

public interface IMoveInterp
{
    bool Init(params Vector3[] points);
    Vector3 PathInterpolation(float t);
}
