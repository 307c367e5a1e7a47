/*
 * Stands in for both the ad-unit notifier and the support client by writing each call to the Unity
 * console instead of doing any work. All output goes through DummyDebug with the prefix "Dummy <>
 * ", and many methods get their own name at run time through reflection. The one call with an
 * outward effect is RewardShow, which answers the caller at once as though the reward had been
 * earned. The constructor stores the ad block type only to put it in its first log line.
 */
using System;
using System.Reflection;
using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Core {

public class Dummy : IAdUnitNotifier, ISupport {

    /// <summary>
    /// Read only by the constructor's log line; no other member uses it.
    /// </summary>
    private string m_typeAdBlock;


    public Dummy (string _typeAdBlock) {
        m_typeAdBlock = _typeAdBlock;
        // Inside a constructor GetCurrentMethod().Name is ".ctor", so new Dummy("Banner") logs
        // "Dummy <> Banner .ctor".
        DummyDebug(m_typeAdBlock+" "+MethodBase.GetCurrentMethod().Name);
    }

    /// <summary>
    /// Every line this class writes passes through here, so changing the prefix or log level here
    /// changes all of them.
    /// </summary>
    private void DummyDebug(string _logText) {
        Debug.Log("Dummy <> " + _logText);
    }

    public void Start() {
		DummyDebug(MethodBase.GetCurrentMethod().Name);
	}

	public void Stop() {
		DummyDebug(MethodBase.GetCurrentMethod().Name);
	}

	public void OnApplicationPause(bool _isPause) {
		DummyDebug(MethodBase.GetCurrentMethod().Name);
	}

	/// <summary>
	/// Only the network is logged; the app id and the four ad-unit arrays are ignored, so null or
	/// empty arrays are accepted.
	/// </summary>
	public void AddNetwork(AdUnitNetwork _adNetwork, string _appId, string[] _bannerAdUnit, string[] _interstitialAdUnit, string[] _rewardedAdUnit, string[] _nativeAdUnit) {
		DummyDebug(MethodBase.GetCurrentMethod().Name + " -> " + _adNetwork);
	}

	/// <summary>
	/// Writes one line per non-null notifier, so passing only a banner and a reward notifier writes
	/// two lines; the notifiers are not stored.
	/// </summary>
	public void SetNotifiers(IAdUnitNotifier _notifierBanner, IAdUnitNotifier _notifierInterstitial, IAdUnitNotifier _notifierReward, IAdUnitNotifier _notifierNative) {
		if (_notifierBanner != null) { DummyDebug(MethodBase.GetCurrentMethod().Name + " -> Banner"); }
		if (_notifierInterstitial != null) { DummyDebug(MethodBase.GetCurrentMethod().Name + " -> Interstitial"); }
		if (_notifierReward != null) { DummyDebug(MethodBase.GetCurrentMethod().Name + " -> Reward"); }
		if (_notifierNative != null) { DummyDebug(MethodBase.GetCurrentMethod().Name + " -> Native"); }
	}

	public void BannerSetGravity(AdBannerGravity _gravity) {
		DummyDebug("BannerSetGravity -> "+_gravity);
	}

	public void BannerSetBackground(bool _isShow) {
		DummyDebug("BannerSetBackground -> "+_isShow);
	}

	public void BannerSetBackgroundColor(string _color) {
		DummyDebug("BannerSetBackgroundColor -> "+_color);
	}

	public void BannerShow() {
		DummyDebug("BannerShow");
	}

	public void BannerHide() {
		DummyDebug("BannerHide");
	}

	public void InterstitialShow() {
		DummyDebug("InterstitialShow");
	}

	public void InterstitialSetPeriod(int _interstitialPeriodShow) {
		DummyDebug("InterstitialSetPeriod -> "+_interstitialPeriodShow);
	}

	/// <summary>
	/// Reports success at once without showing anything. The payload is a single object[] of {true,
	/// key, value}, the same shape NotifierReward.Callback sends, so the receiving method must take
	/// one object parameter and unpack it. _parentObj must not be null, as it is used without a
	/// check.
	/// </summary>
	public void RewardShow(GameObject _parentObj, string _methodCallback, string _rewardKey, string _rewardValue) {
		DummyDebug("RewardShow -> key="+_rewardKey+", value="+_rewardValue);
		_parentObj.SendMessage(_methodCallback, new object[] {true, _rewardKey, _rewardValue});
	}

	public event EventHandler<EventParamsAd> AdLoaded;
	public event EventHandler<EventParamsAd> AdFailedToLoad;
	public event EventHandler<EventParamsAd> AdShowing;
	public event EventHandler<EventParamsAd> AdShowError;
	public event EventHandler<EventParamsAd> AdClosed;
	public event EventHandler<EventParamsAd> AdLeavingApp;
	public event EventHandler<EventParamsAd> AdStarted;
	public event EventHandler<EventParamsAd> AdRewarded;
	
	public int height { get; set; }

	/// <summary>
	/// Always returns 0; the height property is not consulted.
	/// </summary>
	public int GetBannerHeight() {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
		return 0;
	}

	/// <summary>
	/// The notifier callbacks below only log their own name; their arguments are not recorded and
	/// none of the events declared above is raised.
	/// </summary>
	public void OnAdLoaded(int _network, int adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdFailedToLoad(int _network, int adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdShowing(int _network, int adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdShowError(int _network, int _adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdClosed(int _network, int adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdLeavingApp(int _network, int adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdStarted(int _network, int _adUnitIndex) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnAdRewarded(int _network, int _adUnitIndex, string _keyAdmob, string _valueAdmob) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	public void OnBannerHeight(int _height) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}


	public event Action<string> DialogEscape;
	public event Action<int, string> DialogClickBut;
	public event Action<int> TryQuitApp;

	public void ShowToast(int _showTime, string _message) {
		DummyDebug( MethodBase.GetCurrentMethod().Name + " -> " + _showTime + ", " + _message);
	}

	public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes) {
		DummyDebug( MethodBase.GetCurrentMethod().Name + " -> " + _callBackParams + ", " + _title + ", " + _mess + ", " + _butYes);
	}

	public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo) {
		DummyDebug( MethodBase.GetCurrentMethod().Name + " -> " + _callBackParams + ", " + _title + ", " + _mess + ", " + _butYes+ ", " + _butNo);
	}

	public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo, string _butLaiter) {
		DummyDebug( MethodBase.GetCurrentMethod().Name + " -> " + _callBackParams + ", " + _title + ", " + _mess + ", " + _butYes+ ", " + _butNo+ ", " + _butLaiter);
	}

	/// <summary>
	/// The int is cast back to SystemLanguage so the log shows the enum name; Support passes
	/// (int)Application.systemLanguage, so an English device logs "English".
	/// </summary>
	public void ShowAppTryExit(int _language) {
		DummyDebug( MethodBase.GetCurrentMethod().Name + " -> " + (SystemLanguage)_language);
	}

	public void OnAppTryExit(int _result) {
		DummyDebug( MethodBase.GetCurrentMethod().Name );
	}

	/// <summary>
	/// Both dialog callbacks log with a "Show Popups " prefix and raise neither DialogEscape nor
	/// DialogClickBut.
	/// </summary>
	public void OnDialogEscape(string _callBackParams) {
		 DummyDebug("Show Popups " + MethodBase.GetCurrentMethod().Name);
	}

	public void OnDialogClickBut(int _butIndex, string _callBackParams) {
		 DummyDebug("Show Popups " + MethodBase.GetCurrentMethod().Name);
	}
}
}
