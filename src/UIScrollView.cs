/*
 * Inertial scrolling. A UITouchPad reports touches, and touch moves become a velocity. Update
 * moves uivScrolable's local position by that velocity, clamped so the content's scaled extent
 * stays over the pad's. While no touch is held, the velocity is damped every frame.
 * DirectionChanged is raised with the vector from the touch's start.
 */
using System;
using UnityEngine;

public class UIScrollView : UIElement
{
    public UITouchPad uitpScroller;
    public UIView uivScrolable;

    public float speedMultiplier;
    public float inhibition;
    public Vector2 scrollDirection;

    private Vector3 speed;
    public event Action<Vector2> DirectionChanged;

    private Vector2 lastTouchPosition;
    private float time;

    private void Start()
    {
        scrollDirection.Normalize();

        uitpScroller.onTouchBegan += OnTouchBegan;
        uitpScroller.onTouchEnded += OnTouchEnded;
        uitpScroller.onTouchMoved += OnTouchMoved;
    }

    private void Update()
    {
        // A lastTouchPosition of zero marks that no touch is held; with no touch and no speed,
        // there is nothing to do.
        if (lastTouchPosition == Vector2.zero && speed == Vector3.zero)
        {
            return;
        }

        if (lastTouchPosition == Vector2.zero)
        {
            // Damping scales speed by e to the power of minus inhibition times the frame delta, so it
            // decays alike at any frame rate. Inhibition 30 on a 0.02 s frame scales speed by 0.55.
            speed *= Mathf.Exp(-inhibition * Time.deltaTime);
        }
        else
        {
            // While a touch is held, time adds up the seconds since the last move event, and the
            // next velocity is divided by it.
            time += Time.deltaTime;
        }

        if (speed == Vector3.zero)
        {
            return;
        }

        Vector3 newPosition = uivScrolable.transform.localPosition +
            speed * Time.deltaTime * speedMultiplier;

        // Travel on each axis is limited to half the difference between the two scales. Content
        // scale y 10 over a pad of scale 4 allows y from -3 to 3.
        float halfScrollY = (uivScrolable.transform.localScale.y -
                             uitpScroller.transform.localScale.y) / 2.0f;
        newPosition.y = Mathf.Clamp(newPosition.y, -halfScrollY, halfScrollY);

        float halfScrollX = (uivScrolable.transform.localScale.x -
                             uitpScroller.transform.localScale.x) / 2.0f;
        newPosition.x = Mathf.Clamp(newPosition.x, -halfScrollX, halfScrollX);

        uivScrolable.transform.localPosition = newPosition;
    }

    private void OnTouchBegan(UITouchPad touchPad, Vector2 vector)
    {
        if (DirectionChanged != null)
        {
            DirectionChanged(vector);
        }
        lastTouchPosition = new Vector2(vector.x, vector.y);
    }

    private void OnTouchMoved(UITouchPad touchPad, Vector2 vector)
    {
        // A move with no time elapsed is ignored, so the division below never divides by zero.
        if (time == 0)
        {
            return;
        }

        // Velocity is measured from the position of the last touch event.
        Vector2 vectorDelta = (vector - lastTouchPosition) / time;

        speed = new Vector3(vectorDelta.x, vectorDelta.y);
        lastTouchPosition = vector;

        time = 0.0f;
    }

    private void OnTouchEnded(UITouchPad touchPad, Vector2 vector)
    {
        // Clearing the position switches Update from tracking to damping.
        lastTouchPosition = Vector2.zero;
    }
}
