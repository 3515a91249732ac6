/*
 * Adapts an Inneractive Android banner to the AD interface. Creation reads the position and
 * dimensions for the current app type, builds the banner in portrait, and keeps both banner and
 * adapter across scene loads. The position setter reduces a vector to one of five anchors by its
 * dominant axis. The size setter floors both components to whole numbers.
 */
using UnityEngine;

public class InneractiveAndroidAdapter : ADManager.AD {
    private Inneractive inneractive;

    public override Vector2 position {
        set {
            inneractive.position=GetPosition(value);
        }
    }
    public override Vector2 size {
        set {
            inneractive.SetSize((int)Mathf.Floor(value.x),(int)Mathf.Floor(value.y));
        }
    }

    private void OnDestroy () {
        if(inneractive!=null) {
            Destroy(inneractive.gameObject);
        }
    }

    protected override void OnCreate () {
        Constants.InneractiveParams param=Constants.GetDataFromPairArray<RuntimeAppInfo.Type,Constants.InneractiveParams>(Constants.current.inneractiveParams,RuntimeAppInfo.current.type);
        inneractive=Inneractive.Create(Inneractive.AdOrientation.Portrait,param.position,param.width,param.height);
        DontDestroyOnLoad(inneractive);
        DontDestroyOnLoad(this);
    }
    protected override void Show (bool show) {
        inneractive.show=show;
    }

    private Inneractive.AdPosition GetPosition (Vector2 position) {
        Inneractive.AdPosition result=Inneractive.AdPosition.Center;
        // Ties go to the horizontal side because x is tested first; for example, (2,-2) gives
        // Right, (1,-3) gives Bottom, and (0,0) stays Center.
        if(position.x>0&&Mathf.Abs(position.x)>=Mathf.Abs(position.y)) {
            result=Inneractive.AdPosition.Right;
        }else if(position.x<0&&Mathf.Abs(position.x)>=Mathf.Abs(position.y)) {
            result=Inneractive.AdPosition.Left;
        }else if(position.y>0&&Mathf.Abs(position.y)>=Mathf.Abs(position.x)) {
            result=Inneractive.AdPosition.Top;
        }else if(position.y<0&&Mathf.Abs(position.y)>=Mathf.Abs(position.x)) {
            result=Inneractive.AdPosition.Bottom;
        }
        return result;
    }
}
