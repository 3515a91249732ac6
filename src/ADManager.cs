/*
 * Keeps one static current ad object, replaced by each Create call and cleared when this manager
 * is destroyed. AD subclasses drive platform banners. Their show flag is gated by a stored ads
 * preference, and Show runs only when the effective value actually changes.
 */
using UnityEngine;

public class ADManager : MonoBehaviour {
    private static AD ad;

    public static AD current {
        get {
            return ad;
        }
    }

    private void OnDestroy () {
        ad=null;
    }

    public static T Create<T> () where T : AD {
        T result=Creatable.Create<T>();
        ad=result;
        return result;
    }

    public abstract class AD : Creatable {
        private bool showValue;

        public bool show {
            get {
                return showValue;
            }
            set {
                // Forcing false while ads are off keeps a banner hidden; for example, show=true
                // with useADs false leaves showValue false and calls nothing.
                value&=useADs;
                if(showValue==value) {
                    return;
                }
                showValue=value;
                Show(showValue);
            }
        }

        public bool useADs {
            get {
                // With no stored preference, free builds default to 1 (ads on) and others to 0.
                return PlayerPrefs.GetInt(Constants.ADS,RuntimeAppInfo.current.isFree ? 1 : 0)!=0;
            }
            set {
                PlayerPrefs.SetInt(Constants.ADS,value ? 1 : 0);
                // Turning ads off pushes show to false through its setter, which hides a visible
                // banner; turning them on leaves show as it was.
                show&=value;
            }
        }

        public abstract Vector2 position {
            set;
        }
        public abstract Vector2 size {
            set;
        }

        protected abstract void Show (bool show);
    }
}
