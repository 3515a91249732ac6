/*
 * Contract that UIManager relies on: Contains hit-tests a ray, and a true result from SetEvent
 * makes the element capture that touch until it ends.
 */
using UnityEngine;

public interface UIEvent
{
    bool Contains(Ray ray);
    bool SetEvent(TouchPhase touchPhase, Ray ray);
}
