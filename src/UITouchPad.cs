/*
 * A touch surface that turns each touch ray into a direction in its own local space and raises
 * began, moved and ended events with it. The ray origin is transformed to local coordinates and
 * normalized as a 3D vector, then cut to x and y. Handlers therefore get a direction of at most
 * unit length rather than a distance. Moved events fire for stationary touches too, and only while
 * the pad holds focus.
 */
using System;
using UnityEngine;

public class UITouchPad : UIView, UIEvent
{
    private bool isFocused;

    public event Action<UITouchPad, Vector2> onTouchBegan;
    public event Action<UITouchPad, Vector2> onTouchEnded;
    public event Action<UITouchPad, Vector2> onTouchMoved;

    public bool Contains(Ray ray)
    {
        // Hits count only while the pad's GameObject is active, and they are tested against the
        // renderer's bounds.
        return gameObject.active ? meshRenderer.bounds.IntersectRay(ray) : false;
    }

    public bool SetEvent(TouchPhase phase, Ray ray)
    {
        switch (phase)
        {
        case TouchPhase.Began:
            // Began always takes focus, so later moves and the end are reported even if the touch
            // leaves the mesh.
            OnTouchBegan(uiTransform.InverseTransformPoint(ray.origin).normalized);
            isFocused = true;
            break;
        case TouchPhase.Moved:
        case TouchPhase.Stationary:
            if (isFocused)
            {
                OnTouchMoved(uiTransform.InverseTransformPoint(ray.origin).normalized);
            }
            break;
        case TouchPhase.Ended:
        case TouchPhase.Canceled:
            if (isFocused)
            {
                // Focus is cleared before the ended event is raised, so a second end phase raises
                // nothing.
                isFocused = false;
                OnTouchEnded(uiTransform.InverseTransformPoint(ray.origin).normalized);
            }
            break;
        }
        // Every phase reports the event as handled.
        return true;
    }

    protected virtual void OnTouchMoved(Vector2 vector)
    {
        if (onTouchMoved != null)
        {
            onTouchMoved(this, vector);
        }
    }

    protected virtual void OnTouchBegan(Vector2 vector)
    {
        if (onTouchBegan != null)
        {
            onTouchBegan(this, vector);
        }
    }

    protected virtual void OnTouchEnded(Vector2 vector)
    {
        if (onTouchEnded != null)
        {
            onTouchEnded(this, vector);
        }
    }
}
