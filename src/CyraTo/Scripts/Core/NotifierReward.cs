/*
 * Links a rewarded-ad request to the game object that asked for it: SetParams records the target,
 * callback method and reward pair, and the first of OnAdRewarded, OnAdClosed or OnAdShowError
 * answers it with success or failure. Because the request lives in static fields, all instances
 * share one pending request, and a second SetParams before an answer replaces the first.
 */
using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Core {

public class NotifierReward : Notifier
{
    private static GameObject m_parentObj;
    private static string m_methodCallback;
	private static string m_rewardKey;
	private static string m_rewardValue;

	public NotifierReward() {}

	/// <summary>
	/// Sends {_isOK, key, value} once and then clears the request, so later events find m_parentObj
	/// null and do nothing. If the ad reports rewarded and then closed, the caller gets true; if
	/// closed arrives first it gets false and the later reward is dropped.
	/// </summary>
	void Callback(bool _isOK) {
		if(m_parentObj != null && m_methodCallback != string.Empty) {
			m_parentObj.SendMessage(m_methodCallback, new object[] {_isOK, m_rewardKey, m_rewardValue});
			m_parentObj = null;
			m_methodCallback = string.Empty;
			m_rewardKey = string.Empty;
			m_rewardValue = string.Empty;
		}
	}

	public static void SetParams(GameObject _parentObj, string _methodCallback, string _rewardKey, string _rewardValue) {
		m_parentObj = _parentObj;
		m_methodCallback = _methodCallback;
		m_rewardKey = _rewardKey;
		m_rewardValue = _rewardValue;
	}

	public override void OnAdLoaded(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Reward___OnAdLoaded___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdFailedToLoad(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Reward___OnAdFailedToLoad___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}

	public override void OnAdStarted(object _sender, EventParamsAd _paramsAd) {
		Debug.LogError("_Reward___OnAdStarted___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}

	public override void OnAdLeavingApp(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Reward___OnAdLeavingApp___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdClosed(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Reward___OnAdClosed___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
		Callback(false);
	}

	public override void OnAdShowError(object _sender, EventParamsAd _paramsAd) {
		Debug.LogError("_Reward___OnAdShowError___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
		Callback(false);
	}

	public override void OnAdRewarded(object _sender, EventParamsAd _paramsAd) {
		Debug.LogError("_Reward___OnAdRewarded___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
		Callback(true);
	}
}
}
