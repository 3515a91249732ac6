/*
 * Shop item entry whose write-only isBought flag switches the bought indicator between state 1
 * when bought and state 0 otherwise.
 */
using UnityEngine;

public class ItemInfo : UIElement {
    public UIIndicator uiiBought;
    public UIButton uiButton;
    public Item item;
    private int defaultState=0;
    private int boughtState=1;
    public string itemName;

    public bool isBought {
        set {
            uiiBought.ChangeState(value ? boughtState : defaultState);
        }
    }
}
