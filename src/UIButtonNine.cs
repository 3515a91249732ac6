/*
 * Uses the same press-and-release click logic as UIButton, but on a UIViewNine and without a
 * disable flag, so Contains checks only that the view is shown.
 */
using System;
using UnityEngine;

public class UIButtonNine : UIViewNine, UIEvent
{
    public event Action<UIButtonNine> onClicked;

    public Rect pressedUVSet;

    private Rect defaultUVSet;
    private bool isFocused;

    public override void Init()
    {
        base.Init();
        // Init runs before Start, so the pressed UV defaults to the UV at creation and the default
        // UV to the UV at Start.
        pressedUVSet = uv;
    }

    private void Start()
    {
        defaultUVSet = uv;
    }

    public bool Contains(Ray ray)
    {
        return show ? meshRenderer.bounds.IntersectRay(ray) : false;
    }

    public bool SetEvent(TouchPhase phase, Ray ray)
    {
        switch (phase)
        {
        case TouchPhase.Began:
            isFocused = true;
            break;
        case TouchPhase.Moved:
        case TouchPhase.Stationary:
            if (isFocused)
            {
                // While focused, the look follows the touch: pressed over the mesh, default once
                // it moves off.
                if (meshRenderer.bounds.IntersectRay(ray))
                {
                    uv = pressedUVSet;
                }
                else
                {
                    uv = defaultUVSet;
                }
            }
            break;
        case TouchPhase.Ended:
        case TouchPhase.Canceled:
            if (isFocused)
            {
                // A click needs the release to land over the mesh; releasing elsewhere or a cancelled
                // touch only clears focus.
                if (meshRenderer.bounds.IntersectRay(ray))
                {
                    if (phase == TouchPhase.Ended)
                    {
                        OnClicked();
                    }
                    uv = defaultUVSet;
                }
                isFocused = false;
            }
            break;
        }
        // Every phase reports the event as handled.
        return true;
    }

    protected virtual void OnClicked()
    {
        if (onClicked != null)
        {
            onClicked(this);
        }
    }
}
