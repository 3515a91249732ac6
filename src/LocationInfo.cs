/*
 * Data for one location button: its level, its price and the button.
 */
using UnityEngine;

public class LocationInfo : UIElement {
    public Level.Type location;
    public int price;
    public UIButton uiButton;
}
