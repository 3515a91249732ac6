/*
 * At start, links the HUD into the inventory menu only when the Dino location has been bought.
 */
using UnityEngine;

public class DinoFitBack : MonoBehaviour {
    public InventoryController mcInventory;
    public HUDController mcHUD;

    private void Start () {
        if(Level.current.GetBoughtLocations()[Level.Type.Dino]) {
            mcInventory.mcHUD=mcHUD;
        }
    }
}
