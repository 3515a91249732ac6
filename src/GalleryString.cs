/*
 * Holds references to one gallery row's icon, count, fish name and weight labels, and its fish
 * type.
 */
using UnityEngine;

public class GalleryString : UIElement {
    public UIView uivIcon;
    public UITextView uitvCount;
    public UITextView uitvFIshName;
    public UITextView uitvWeight;
    public Fish.Type type;
}
