/*
 * Fades an interface element and its children in or out by driving the alpha of per-renderer
 * material copies from a timer. The constructor sets the starting alpha at once, and each tick
 * sets alpha from the timer's rate. When time is up, the exact final alpha is set, a faded-out
 * root is hidden, and onFadeEnded is raised. For a UILayer root it also follows elements added or
 * removed during the fade. MaterialManager.current must exist before any fade is created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <p>Данный класс является утилитным</p>
/// <p>Реализует операции постепенного затухания и проявления элемента</p>
/// <p>По-умолчанию делает все материалы игрового объекта прозрачными, 
/// затем проявляет элемент по мере истечения времени.
/// затухание работает по тому же принципу, только по-другому.</p>
/// </summary>
public class UIFade
{
    private bool isFadeIn;
    private UIElement root; 
    private List<MaterialManager.Pair> materials;
    public event Action<UIFade> onFadeEnded;
    private Timer timer;

    private UIFade(bool isFadeIn, UIElement root, float time)
    {
        this.root = root;
        this.isFadeIn = isFadeIn;

        timer = Timer.Create<ClockTimer>();
        timer.SetTime(time);
        timer.OnTick += UpdateAlpha;
        timer.OnTimeIsUp += OnTimeIsUp;

        if (root is UILayer)
        {
            RegisterLayer(root as UILayer);
        }

        // Copies are made here so that changing alpha affects only this subtree, not other objects
        // using the same materials.
        materials = MaterialManager.current.GetMaterials(root.gameObject, null);
        foreach (var p in materials)
        {
            SetAlpha(p.material, isFadeIn ? 0 : 1);
        }
    }

    private void RegisterLayer(UILayer uil)
    {
        uil.OnElementAdded += OnUIElementAdded;
        uil.OnElementRemoved += OnUIElementRemoved;
    }

    private void UnregisterLayer(UILayer uil)
    {
        uil.OnElementAdded -= OnUIElementAdded;
        uil.OnElementRemoved -= OnUIElementRemoved;
    }

    /// <summary>
    /// Updates the alpha.
    /// </summary>
    /// <param name="t">Time</param>
    /// <param name="deltaTime">Delta time.</param>
    private void UpdateAlpha(Timer t, float deltaTime)
    {
        foreach (var p in materials)
        {
            // Example: a rate of 0.25 gives alpha 0.25 when fading in and 0.75 when fading out;
            // SetAlpha clamps the result to 0..1.
            SetAlpha(p.material, isFadeIn ? t.rate : 1f - t.rate);
        }
    }

    /// <summary>
    /// Sets the alpha in material, not in shared material
    /// </summary>
    /// <param name="material">Material.</param>
    /// <param name="rate">Rate.</param>
    private void SetAlpha(Material material, float rate)
    {
        // Color is a struct, so the modified copy must be written back to take effect.
        var c = material.color;
        c.a = Mathf.Clamp(rate, 0f, 1f);
        material.color = c;
    }

    /// <summary>
    /// Raises the time is up event.
    /// </summary>
    /// <param name="t">Timer.</param>
    private void OnTimeIsUp(Timer t)
    {
        foreach (var p in materials)
        {
            // Sets the end value exactly, since the last tick's rate need not land on it.
            SetAlpha(p.material, isFadeIn ? 1 : 0);
        }

        if (root is UILayer)
        {
            UnregisterLayer(root as UILayer);
        }

        if (!isFadeIn)
        {
            MaterialManager.current.SetSharedMaterial(root.gameObject);
            root.show = false;
        }

        // The event fires after a faded-out root is hidden and before the timer is stopped.
        if (onFadeEnded != null) 
        {
            onFadeEnded(this);
        }
        t.Stop();
    }

    private void OnUIElementAdded(UIElement element)
    {
        // Passing the current list reuses existing copies for known materials and adds copies for
        // the new element's materials, which take their alpha from the next tick.
        materials = MaterialManager.current.GetMaterials(root.gameObject, materials);
    }

    private void OnUIElementRemoved(UIElement element)
    {
        MaterialManager.current.SetSharedMaterial(element.gameObject);
    }

    public void PauseFade(bool pause)
    {
        timer.Pause(pause);
    }

    /// <summary>
    /// Fades the in.
    /// </summary>
    /// <returns>The in.</returns>
    /// <param name="root">Root.</param>
    /// <param name="time">Time.</param>
    public static UIFade FadeIn(UIElement root, float time)
    {
        return new UIFade(true, root, time);
    }

    /// <summary>
    /// Fades the out.
    /// </summary>
    /// <returns>The out.</returns>
    /// <param name="root">Root.</param>
    /// <param name="time">Time.</param>
    public static UIFade FadeOut(UIElement root, float time)
    {
        return new UIFade(false, root, time);
    }

}
