/*
 * Holds the name label and icon for a fish type. Copy builds a new GameObject with the same pose,
 * layer and type, and reparents clones of the label and icon under it.
 */
using UnityEngine;

public class FishUIInfo : UIElement {
    public Fish.Type type;
    public UITextView uitvName;
    public UIView uivIcon;

    public Object Copy () {
        FishUIInfo result=new GameObject(name).AddComponent<FishUIInfo>();
        result.transform.position=transform.position;
        result.transform.rotation=transform.rotation;
        result.gameObject.layer=gameObject.layer;
        result.type=type;
        result.uitvName=(UITextView)uitvName.Clone();
        result.uitvName.transform.parent=result.transform;
        result.uivIcon=(UIView)uivIcon.Clone();
        result.uivIcon.transform.parent=result.transform;
        return result;
    }
}
