/*
 * Logs interstitial ad events through Debug.LogError, so they appear as errors in the Unity
 * console even for a normal load. Each line has the form
 * "_Interstitial___<event>___<network>___<index>", so a load of unit index 0 ends in "___0".
 */
using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Core {

public class NotifierInterstitial : Notifier
{
	public NotifierInterstitial() {}
	
	public override void OnAdLoaded(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Interstitial___OnAdLoaded___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdFailedToLoad(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Interstitial___OnAdFailedToLoad___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdShowing(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Interstitial___OnAdShowing___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}

	public override void OnAdLeavingApp(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Interstitial___OnAdLeavingApp___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdClosed(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Interstitial___OnAdClosed___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}

	/// <summary>
	/// Like the other handlers here it only logs, so an interstitial that fails to show is not
	/// retried by this class.
	/// </summary>
	public override void OnAdShowError(object _sender, EventParamsAd _paramsAd) {
		Debug.LogError("_Interstitial___OnAdShowError___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
}
}
