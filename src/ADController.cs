/*
 * At scene start, picks the menu that follows the current screen: the waiting menu when an ad
 * object exists with ads enabled, otherwise the loading menu. It wires that menu into the first
 * assigned of the choosing, ready or post controllers, and into the game menu.
 */
using UnityEngine;

public class ADController : MonoBehaviour {
    public ChoosingController mcChoosing;
    public AreYouReady mcAreYouReady;
    public GameMenuController mcGameMenu;
    public PostController mcPost;
    public MenuController mcLoading;
    public MenuController mcWaiting;

    private void Start () {
        MenuController toSet=ADManager.current!=null&&ADManager.current.useADs ? mcWaiting : mcLoading;
        if(mcChoosing!=null) {
            mcChoosing.mcLoading=toSet;
        }else if(mcAreYouReady!=null) {
            mcAreYouReady.mcNext=toSet;
        }else {
            mcPost.mcChoosing=toSet;
        }
        mcGameMenu.mcLoading=toSet;
    }
}
