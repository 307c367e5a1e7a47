/*
 * Static bridge from Unity C# to the Android ad plugin and to a support helper for toasts, popups
 * and exit prompts. Init must run first: it reads the current Unity activity, obtains the plugin
 * instance into m_sdkA and sets m_isInit. Every call made through m_sdkA is skipped silently until
 * that flag is set. After Init, the caller registers networks and notifiers, then drives banner,
 * interstitial and rewarded ads by Java method name. Support calls go through mc_support, which
 * SupportCreate creates separately and which is likewise skipped while null, and IosBridgeTemp at
 * the end only logs each method called on it.
 */
using UnityEngine;
using System;
using System.Reflection;

using CyraTo.Common;


namespace CyraTo.Core
{
    /// <summary>
    /// All state lives in static fields, so the process has one plugin object and one support
    /// object, shared by every caller.
    /// </summary>
    public static class	YSDK
    {
        /// <summary>
        /// Java plugin object returned by getInstance in Init; it stays null until Init completes,
        /// which is why each call through it is guarded by m_isInit.
        /// </summary>
        static public AndroidJavaObject 	m_sdkA;
        static public IosBridgeTemp 		m_sdkI;
        static public Dummy 				m_dummy;

        /// <summary>
        /// Support wrapper created by SupportCreate; while it is null, the toast, popup and exit
        /// methods skip their call.
        /// </summary>
        static public Support				mc_support;

        //===============================================================================================
        //===============================================================================================
        //===============================================================================================
        static public bool    m_isInit = false;

        /// <summary>
        /// The Java setup runs at most once; later calls skip the block and return true. If a Java
        /// call inside throws, the exception propagates before m_isInit is set, so a later call
        /// retries the whole setup.
        /// </summary>
        static public bool Init(string _dradetecAdsAccountId, bool _isTest)
        {
            if (m_isInit == false)
            {
                // The plugin needs the Android activity, which is read from the static
                // currentActivity field of Unity's player class.
                AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");

                // getInstance receives the activity, the account id and the test flag, and the
                // returned object is kept for every later call.
                m_sdkA = new AndroidJavaClass("com.yovoads.yovoplugin.DradetecSDK").CallStatic<AndroidJavaObject>("getInstance", unityActivity, _dradetecAdsAccountId, _isTest);
                m_isInit = true;
            }
            return m_isInit;
        }

        /// <summary>
        /// Start, Stop and OnApplicationPause forward by Java method name, so each string must
        /// match a plugin method exactly or the AndroidJavaObject call fails at run time.
        /// </summary>
        static public void Start()
        {
            if (m_isInit)
                m_sdkA.Call("Start");
        }

        static public void Stop()
        {
            if (m_isInit)
                m_sdkA.Call("Stop");
        }

        static public void OnApplicationPause(bool _isPause)
        {
            if (m_isInit)
                m_sdkA.Call("OnApplicationPause", _isPause);
        }

        // call on Start
        static public void AddNetwork(AdUnitNetwork _adNetwork               // network
            , string _appId                     // app id
            , string[] _bannerAdUnit			// array index AD at code - banner
            , string[] _interstitialAdUnit		// array index AD at code - interstitial
            , string[] _rewardedAdUnit			// array index AD at code - reward
            , string[] _nativeAdUnit)			// array index AD at code - native
        {
            // The network enum is cast to its int value for the Java side, and the four string
            // arrays cross as Java string arrays, one per ad format. Calls made before Init are
            // dropped, so networks added too early are never registered.
            if (m_isInit)
                m_sdkA.Call("AddNetwork", (int)_adNetwork, _appId, _bannerAdUnit, _interstitialAdUnit, _rewardedAdUnit, _nativeAdUnit);
        }

        // call on start
        static public void SetNotifiers(IAdUnitNotifier _notifierBanner             // listener event AD - banner
            , IAdUnitNotifier _notifierInterstitial     // listener event AD - interstitial
            , IAdUnitNotifier _notifierReward) 	// listener event AD - reward
        {
            // Only three listeners are taken; the fourth Java argument, the native-ad listener, is
            // always passed as null.
            if (m_isInit)
                m_sdkA.Call("SetNotifiers", _notifierBanner, _notifierInterstitial, _notifierReward, null);
        }

        /// <summary>
        /// Returns a new AdUnitNotifier proxy on every call, or null before Init. Events are per
        /// instance, so handlers only fire if they are subscribed on the same instance that was
        /// passed to SetNotifiers.
        /// </summary>
        static public IAdUnitNotifier GetNotifiers()
        {
            if (m_isInit)
                return new Platforms.Android.AdUnitNotifier();

            return null;
        }

        static public AdUnitData GetAdUnitPlatform(GameObject _obj)
        {
            // Not gated by m_isInit: it only looks up the AndroidExtra component on the object,
            // and Unity's GetComponent yields null when there is none.
            return _obj.GetComponent<Platforms.Android.AndroidExtra>();
        }

        //===============================================================================================
        //===============================================================================================
        //===============================================================================================

        static public void	SupportCreate()
        {
            // Creates the support object once; later calls keep the existing one, so its Java
            // client and event subscribers are not replaced.
            if (mc_support == null)
                mc_support = new Support(new Platforms.Android.SupportExtra());
        }

        /// <summary>
        /// Toast and popup requests are silently ignored until SupportCreate has run.
        /// </summary>
        static public void	ToastShow	(int _showTime, string _message)
        {
            if (mc_support != null)
                mc_support.ShowToast(_showTime, _message);
        }

        /// <summary>
        /// The three PopupsShow overloads differ only in button count (one, two or three) and map
        /// one-to-one onto the Support overloads.
        /// </summary>
        static	public	void	PopupsShow	(string _callBackParams, string _title, string _mess, string _butYes)
        {
            if (mc_support != null)
                mc_support.ShowPopups(_callBackParams, _title, _mess, _butYes);
        }

        static	public	void	PopupsShow	(string _callBackParams, string _title, string _mess, string _butYes	, string _butNo)
        {
            if (mc_support != null)
                mc_support.ShowPopups(_callBackParams, _title, _mess, _butYes, _butNo);
        }

        static	public	void	PopupsShow	(string _callBackParams, string _title, string _mess, string _butYes	, string _butNo, string _butLaiter)
        {
            if (mc_support != null)
                mc_support.ShowPopups(_callBackParams, _title, _mess, _butYes, _butNo, _butLaiter);
        }
                
        /// <summary>
        /// Tries the exit path through gmTerminator first, and calls Application.Quit only if that
        /// call throws. Either way the method continues, so the support exit prompt is still
        /// requested afterwards when mc_support exists.
        /// </summary>
        static public void ShowAppTryExit()
        {
            Debug.Log("=====showAppTryExit=======退出====");
            try{												
                // Any exception type lands in the catch below, including a NullReferenceException
                // when gmTerminator.gm is null.
                gmTerminator.gm.gmst_sendMsgToAndroid("u3dToJava_exit", null);
            }catch(Exception){
                Application.Quit();
            }

            if (mc_support != null)
            {
                Debug.Log("=====showAppTryExit11===========");
                mc_support.ShowAppTryExit();
            }
                
        }
        //===============================================================================================
        //===============================================================================================
        //===============================================================================================

        static public void BannerSetGravity(YManager.BannerGravity _gravity)
        {
            int __gravity;

            // Maps the enum to Android Gravity bit flags as the inline comments name them. For
            // example, Top gives 49 = TOP (48) | CENTER_HORIZONTAL (1), and BottomRight gives 85 =
            // BOTTOM (80) | RIGHT (5); any other value sends 99 unchanged.
            switch (_gravity)
            {
            case YManager.BannerGravity.Top:
                __gravity = 49;//Gravity.Top | Gravity.CenterHorizontal;
                break;
            case YManager.BannerGravity.Bottom:
                __gravity = 81;//Gravity.Bottom | Gravity.CenterHorizontal;
                break;
            case YManager.BannerGravity.TopLeft:
                __gravity = 51;//Gravity.Top | Gravity.Left;
                break;
            case YManager.BannerGravity.TopRight:
                __gravity = 53;//Gravity.Top | Gravity.Right;
                break;
            case YManager.BannerGravity.BottomLeft:
                __gravity = 83;//Gravity.Bottom | Gravity.Left;
                break;
            case YManager.BannerGravity.BottomRight:
                __gravity = 85;//Gravity.Bottom | Gravity.Right;
                break;
            default:
                __gravity = 99;
                break;
            }

            // The gravity is computed even before Init but is sent only once the plugin exists.
            if (m_isInit)
                m_sdkA.Call("SetGravity", __gravity);
        }

        static public void BannerSetBackground(bool _isBackgraundShow)
        {
            if (m_isInit)
                m_sdkA.Call("SetBackground", _isBackgraundShow);
        }

        static public void BannerSetBackgroundColor(string _color)
        {
            if (m_isInit)
                m_sdkA.Call("SetBackgroundColor", _color);
        }

        static public void BannerShow()
        {
            if (m_isInit)
                m_sdkA.Call("ShowBanner");
        }

        static public void BannerHide()
        {
            if (m_isInit)
                m_sdkA.Call("HideBanner");
        }

        //--------------------------------------------------------------------------------------------------
        static public void InterstitialShow()
        {
            if (m_isInit)
                m_sdkA.Call("ShowInterstitial");
        }
        /// <summary>
        /// The period is forwarded unchanged; no range check is made on this side.
        /// </summary>
        static public void InterstitialSetPeriod(int _interstitialPeriodShow)
        {
            if (m_isInit)
                m_sdkA.Call("SetInterstitialPeriod", _interstitialPeriodShow);
        }
        //--------------------------------------------------------------------------------------------------
        static public void RewardShow(GameObject _parentObj, string _methodCallback, string _rewardKey, string _rewardValue)
        {
            // Target object, callback method name and reward key/value are stored in
            // NotifierReward before the show request, so they are in place when reward events
            // arrive. This store happens even when the plugin is not initialised.
            NotifierReward.SetParams(_parentObj, _methodCallback, _rewardKey, _rewardValue);

            if (m_isInit)
                m_sdkA.Call("ShowRewarded");
        }
        //--------------------------------------------------------------------------------------------------
    }
}

#region iOS SDK Dummy

// Dummy IosBridge to avoid compile errors outside iOS platform.
public class IosBridgeTemp
{
    /// <summary>
    /// Every message gets a fixed prefix. Each method below reports its own name, read through
    /// reflection, plus its arguments.
    /// </summary>
    private void Log(string _logText)
    {
        Debug.Log("IosBridgeTemp <> " + _logText);
    }

    public void Init(string _dradetecAdsAccountId, bool _isTest)
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }

    public void Start()
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }

    public void Stop()
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }

    public void OnApplicationPause(bool _isPause)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _isPause);
    }

    public void AddNetwork(AdUnitNetwork _adNetwork, string _appId, string[] _bannerAdUnit, string[] _interstitialAdUnit, string[] _rewardedAdUnit, string[] _nativeAdUnit)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _adNetwork.ToString());
    }

    /// <summary>
    /// Takes four listeners including native, unlike YSDK.SetNotifiers, which exposes three; none
    /// of them are stored.
    /// </summary>
    public void SetNotifiers(IAdUnitNotifier _notifierBanner, IAdUnitNotifier _notifierInterstitial, IAdUnitNotifier _notifierReward, IAdUnitNotifier _notifierNative)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> ");
    }

    /// <summary>
    /// Always null, so callers get no notifier to subscribe to.
    /// </summary>
    public IAdUnitNotifier GetNotifiers()
    {
        return null;
    }
    
    //===============================================================================================
    //===============================================================================================
    //===============================================================================================
    public void ShowToast(int _showTime, string _message)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _showTime + " | " + _message);
    }
//--------------------------------------------------------------------------------------------------
    public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _callBackParams + " | " + _title + " | " + _mess + " | " + _butYes);
    }
    
    public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _callBackParams + " | " + _title + " | " + _mess + " | " + _butYes + " | " + _butNo);
    }
    
    public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo, string _butLaiter)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _callBackParams + " | " + _title + " | " + _mess + " | " + _butYes + " | " + _butNo + " | " + _butLaiter);
    }
//--------------------------------------------------------------------------------------------------
    public void ShowAppTryExit(int _language)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _language);
    }
//--------------------------------------------------------------------------------------------------
    //===============================================================================================
    //===============================================================================================
    //===============================================================================================
    //===============================================================================================
    //===============================================================================================
    //===============================================================================================

    public void SetGravity(int _gravity)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _gravity);
    }

    public void SetBackground(bool _isBackgraundShow)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _isBackgraundShow);
    }

    public void SetBackgroundColor(string _color)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _color);
    }

    public void ShowBanner()
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }

    public void HideBanner()
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }

    public void ShowInterstitial()
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }

    public void SetInterstitialPeriod(int _interstitialPeriodShow)
    {
        Log(MethodBase.GetCurrentMethod().Name + "  -> " + _interstitialPeriodShow);
    }

    public void ShowRewarded()
    {
        Log(MethodBase.GetCurrentMethod().Name);
    }
}
#endregion
