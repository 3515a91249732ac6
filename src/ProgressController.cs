/*
 * Lights the indicator points of the path leading to a given location. A bought destination lights
 * every point. A bought source lights a share equal to the player's money divided by the location
 * price. Otherwise all points are off. Locations without a matching path are ignored.
 */
using UnityEngine;

public class ProgressController : MonoBehaviour {
    public PathToLocation[] pathToLocation;

    public void UpdatePath (LocationInfo locationInfo) {
        var boughtLocations=Level.current.GetBoughtLocations();
        var path=FindPathByType(locationInfo.location);
        if(path==null) {
            return;
        }
        if(boughtLocations[path.toScene]) {
            SetStateToAll(path,1);
        }else
            if(boughtLocations[path.fromScene]) {
            // Money over price is clamped to 0..1; for example, 300 money for a 1000 price gives
            // 0.3.
            ActiveSome(path,Mathf.Clamp((float)Burse.current.ShowMoney()/locationInfo.price,0.0f,1.0f));
        }else {
            SetStateToAll(path,0);
        }
    }
    private void SetStateToAll (PathToLocation path,int state) {
        foreach(UIIndicator uii in path.uiiPathPoint) {
            uii.ChangeState(state);
        }
    }

    private void ActiveSome (PathToLocation path,float activePart) {
        for(int i=0; i<path.uiiPathPoint.Length; i++) {
            // Point i is lit while i/count does not exceed the share; for example, five points at
            // 0.3 give ratios 0, 0.2, 0.4, 0.6, 0.8, so the first two are lit.
            path.uiiPathPoint[i].ChangeState((float)i/path.uiiPathPoint.Length>activePart ? 0 : 1);
        }
    }

    private PathToLocation FindPathByType (Level.Type scene) {
        foreach(PathToLocation path in pathToLocation) {
            if(path.toScene==scene) {
                // The first path whose destination matches is returned.
                return path;
            }
        }
        return null;
    }

}
