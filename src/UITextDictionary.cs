/*
 * A glyph dictionary that makes itself the static current instance on Awake. It then reruns every
 * CircleFormat, so circular text that was skipped earlier gets built.
 */
using System;
using UnityEngine;

public class UITextDictionary : UIDictionary
{
    private static UIDictionary uid;

    public static UIDictionary current { get { return uid; } }

    protected override void OnAwake()
    {
        uid = this;
        UnityEngine.Object[] components = FindObjectsOfType(typeof(CircleFormat));
        foreach (CircleFormat component in components)
        {
            component.Run();
        }
    }

    public override UIElement GetElement(string ch)
    {
        // Keys are looked up in upper case, which matches the upper-cased characters CircleFormat
        // sends.
        return base.GetElement(ch.ToUpperInvariant());
    }
}
