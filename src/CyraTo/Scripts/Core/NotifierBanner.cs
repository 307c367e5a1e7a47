/*
 * Receives banner ad events and writes each one to the error log as
 * "_Banner___<event>___<network>___<index>", taking the network and index from the EventParamsAd
 * it is given. Only the six overridden handlers are changed here; any other event is handled by
 * the Notifier base.
 */
using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Core {

public class NotifierBanner : Notifier
{
	/// <summary>
	/// Static, so all instances share one value; nothing in this class reads or writes it after the
	/// initial 0.
	/// </summary>
	public static int m_height = 0;

	public NotifierBanner() {}

	public override void OnAdLoaded(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Banner___OnAdLoaded___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdFailedToLoad(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Banner___OnAdFailedToLoad___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdShowing(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Banner___OnAdShowing___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}

	public override void OnAdLeavingApp(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Banner___OnAdLeavingApp___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
	
	public override void OnAdClosed(object _sender, EventParamsAd _paramsAd)
	{
		Debug.LogError("_Banner___OnAdClosed___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}

	public override void OnAdShowError(object _sender, EventParamsAd _paramsAd) {
		Debug.LogError("_Banner___OnAdShowError___" + _paramsAd.s_adUnitNetwork+"___"+_paramsAd.s_adUnitIndex);
	}
}
}
