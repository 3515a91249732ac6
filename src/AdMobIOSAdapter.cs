/*
 * Adapts an iOS AdMob banner to the AD interface. On creation it reads the banner id and size for
 * the current app type and creates the banner in portrait. It also starts a clock timer whose
 * ticks, while the banner is shown, poll the device orientation and re-orient the banner when it
 * moves between the two portrait orientations. A requested size maps to the largest banner kind
 * whose thresholds it strictly exceeds. The banner and this adapter both persist across scene
 * loads, and the timer is destroyed with the adapter.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdMobIOSAdapter : ADManager.AD {
    private AdMobIOS admob;
    private Timer rotationTimer;
    private bool showFlag;
    /// <summary>
    /// Holds the last accepted orientation, which is always a key of orientationPseudonyms, so
    /// unmapped readings fall back to it.
    /// </summary>
    private DeviceOrientation lastOrientation=DeviceOrientation.PortraitUpsideDown;
    /// <summary>
    /// Maps device orientation names to banner orientation names: device PortraitUpsideDown to
    /// banner Portrait, and device Portrait to banner PortraitUpsideDown; only these two device
    /// orientations are accepted.
    /// </summary>
    private Dictionary<string,string> orientationPseudonyms=new Dictionary<string,string> {
        { DeviceOrientation.PortraitUpsideDown.ToString(),AdMobIOS.BannerOrientation.Portrait.ToString() },
        { DeviceOrientation.Portrait.ToString(),AdMobIOS.BannerOrientation.PortraitUpsideDown.ToString()}
        };

    private DeviceOrientation orientation {
        set {
            // The value is first filtered through CheckDeviceOrientation, so an unmapped
            // orientation resolves to lastOrientation and the dictionary lookup always finds a
            // key.
            admob.orientation=(AdMobIOS.BannerOrientation)System.Enum.Parse(typeof(AdMobIOS.BannerOrientation),orientationPseudonyms[CheckDeviceOrientation(value).ToString()]);
        }
    }

    public override Vector2 position {
        set {
            admob.position=value;
        }
    }

    public override Vector2 size {
        set {
            AdMobIOS.BannerSize size=AdMobIOS.BannerSize.TableView;
            // Thresholds are strict; for example, 800x100 gives LeaderBoard, 500x70 gives
            // FullBanner, and 320x50 keeps the TableView default.
            if(value.x>728&&value.y>90) {
                size=AdMobIOS.BannerSize.LeaderBoard;
            }else if(value.x>468&&value.y>60) {
                size=AdMobIOS.BannerSize.FullBanner;
            }else if(value.x>300&&value.y>200) {
                size=AdMobIOS.BannerSize.TableView;
            }
            admob.size=size;
        }
    }

    private void OnDestroy () {
        if(rotationTimer!=null) {
            Destroy(rotationTimer);
        }
    }

    protected override void OnCreate () {
        Constants.AdMobParams admobParams=Constants.GetDataFromPairArray<RuntimeAppInfo.Type,Constants.AdMobParams>(Constants.current.adMobParams,RuntimeAppInfo.current.type);
        AdMobIOS.BannerOrientation orientation=AdMobIOS.BannerOrientation.Portrait;
        admob=AdMobIOS.Init(admobParams.id,admobParams.size,orientation);
        rotationTimer=Timer.Create<ClockTimer>(gameObject);
        rotationTimer.OnTick+=OnTimerTick;
        DontDestroyOnLoad(admob);
        DontDestroyOnLoad(this);
    }

    protected override void Show (bool show) {
        // showFlag mirrors the last requested state so the timer tick can skip orientation polling
        // while the banner is hidden.
        admob.show=showFlag=show;
    }

    private void OnTimerTick (Timer timer,float deltaTime) {
        if(!showFlag) {
            return;
        }
        DeviceOrientation orientation=CheckDeviceOrientation(Input.deviceOrientation);
        if(lastOrientation!=orientation) {
            lastOrientation=orientation;
            this.orientation=orientation;
        }
    }

    private DeviceOrientation CheckDeviceOrientation (DeviceOrientation orientation) {
        return orientationPseudonyms.ContainsKey(orientation.ToString()) ? orientation : lastOrientation;
    }
}
