/*
 * A multi-state view that switches its texture region to the entry chosen by index in states. Init
 * adds the mesh's starting UV to the list. Clone copies the view options and gives the clone its
 * own copy of the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIIndicator : UIView
{

    public List<Rect> states = new List<Rect>();

    public override void Init()
    {
        base.Init();
        states.Add(uv);
    }

    public void ChangeState(int index)
    {
        // An index at or past the end of the list leaves the current UV unchanged.
        if (index < states.Count)
        {
            uv = states[index];
        }
    }

    public override object Clone()
    {
        UIIndicator clone = (UIIndicator)CreateUIViewOptionsCopy<UIIndicator>();
        clone.states = new List<Rect>(states);
        return clone;
    }
}
