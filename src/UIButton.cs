/*
 * A tappable textured view. The caller passes touch phases in, which drive a press state. The
 * button shows pressedUVSet while a focused touch is over the mesh and the default UV when the
 * touch moves off it. Releasing over the mesh raises onClicked. Contains accepts hits only on
 * buttons that are shown and not disabled.
 */
using System;
using UnityEngine;

public class UIButton : UIView, UIEvent
{
    public event Action<UIButton> onClicked;

    public Rect pressedUVSet;
    public bool disable;

    private Rect defaultUVSet;
    private bool isFocused;

    public override void Init()
    {
        base.Init();
        // Init runs when the button is created, before Start, so pressedUVSet starts equal to the
        // current UV unless it is assigned later.
        pressedUVSet = uv;
    }

    private void Start()
    {
        // Captured in Start, so the default includes any UV set after Init.
        defaultUVSet = uv;
    }

    public bool Contains(Ray ray)
    {
        return show && !disable ? meshRenderer.bounds.IntersectRay(ray) : false;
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
                // Releasing off the mesh or a cancelled touch only drops focus and raises no click;
                // off the mesh the UV stays as the last move left it.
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
