/*
 * Shows the speargun while the game is not paused and hides it while paused.
 */
using UnityEngine;

public class SpeargunDecorator : GamePauseDecorator {
    public Speargun speargun;

    protected override void Job (MenuController mc) {
        speargun.show=!pause;
    }
}
