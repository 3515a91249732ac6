/*
 * Holds a button reference and the item name associated with it.
 */
using UnityEngine;

public class OnlyCashItemInfo : MonoBehaviour {
    public UIButton uibItem;
    public string itemName;
}
