/*
 * Points every start-menu case with no level parameter at the recommendation menu when it has a
 * next item, and at the inventory menu otherwise. This runs in Awake, so the choice is set before
 * StartMenuController.Start reads the cases.
 */
using UnityEngine;

public class RecommendationStartUp : MonoBehaviour {
    public StartMenuController start;
    public RecommendationController mcRecommendation;
    public InventoryController mcInventory;

    private void Awake () {
        foreach(StartMenuController.Pair p in start.mcCase) {
            if(p.param==Level.Param.None) {
                p.mc=mcRecommendation.SetNextItem() ? (MenuController)mcRecommendation : mcInventory;
            }
        }
    }
}
