/*
 * A keyed set of template UI elements built from this object's children. On Awake, each child that
 * has a UIElement is stored under its normalized name, and on Start every template is hidden.
 * GetElement hands out a clone of the element for a key, or of the defaultKey element when the key
 * is missing, so the templates themselves are never handed out. OnAwake lets subclasses act once
 * the dictionary is filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Contain list of UIElements with specified keys.
/// </summary>
public class UIDictionary : UIElement
{
    public string defaultKey = null;
    private Dictionary<string, UIElement> dictionary = null;

    private void Awake()
    {
        // Parse childs with UIElement components.
        dictionary = new Dictionary<string, UIElement>();
        // Only direct children are scanned, and two children with the same normalized name make
        // Dictionary.Add throw.
        foreach (Transform childTransform in transform)
        {
            UIElement uiElement = childTransform.GetComponent<UIElement>();
            if (uiElement == null)
            {
                continue;
            }
            // Use name as key.
            dictionary.Add(uiElement.name.Normalize(), uiElement);
        }
        OnAwake();
    }

    private void Start()
    {
        // Disable all elements to next show/clone.
        foreach (UIElement element in dictionary.Values)
        {
            // Hiding happens in Start, after Awake has filled the dictionary, so only clones are
            // shown.
            element.show = false;
        }
        OnStart();
    }

    protected virtual void OnAwake()
    {
        // Override.
    }

    protected virtual void OnStart()
    {
        // Override.
    }

    public virtual UIElement GetElement(string ch)
    {
        // If the key is missing and defaultKey is null or not in the dictionary, the lookup
        // throws.
        return (UIElement)(
            dictionary.ContainsKey(ch) ?
            dictionary[ch] :
            dictionary[defaultKey]
            ).Clone();
    }

    public virtual IList<UIElement> GetAll()
    {
        return new List<UIElement>(dictionary.Values);
    }
}
