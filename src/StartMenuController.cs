/*
 * At scene start, picks the menu whose case matches the current level parameter, hides every other
 * listed menu, and hands control to the chosen one. With no match, every listed menu is hidden.
 */
using UnityEngine;
using System;

public class StartMenuController : MonoBehaviour {
    [SerializeField]
    public Pair[] mcCase;
    public MenuController[] mcs;
	

    private void Start () {
        MenuController beginMenu=null;
        foreach(Pair p in mcCase){
            // With several matching cases, the last one wins because the loop keeps overwriting
            // beginMenu.
            if(Level.current.param==p.param){
                beginMenu=p.mc;
            }
        }
        foreach(MenuController mc in mcs) {
            // Menus are compared by name, so any listed menu sharing the chosen menu's name also
            // stays visible.
            if(beginMenu==null||mc.name!=beginMenu.name) {
                mc.uilCurrent.show=false;
            }
        }
        if(beginMenu!=null) {
            beginMenu.GetDelegateControl(beginMenu);
        }
    }

    [Serializable]
    public class Pair {
        public Level.Param param;
        public MenuController mc;
    }
}
