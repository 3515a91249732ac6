/*
 * An element that forwards added and removed elements to the current UIManager instead of
 * parenting them. It then raises OnElementAdded or OnElementRemoved for listeners.
 */
using System;

public class UILayer : UIElement
{
    public event Action<UIElement> OnElementAdded;
    public event Action<UIElement> OnElementRemoved;

    public override void AddElement(UIElement element)
    {
        UIManager.current.AddElement(element);
        if (OnElementAdded != null)
        {
            OnElementAdded(element);
        }
    }

    public void RemoveElement(UIElement element)
    {
        UIManager.current.RemoveElement(element);
        if (OnElementRemoved != null)
        {
            OnElementRemoved(element);
        }
    }
}
