/*
 * Relays ad callbacks into C# events for the IAdUnitNotifier contract and keeps the last reported
 * banner height. Each On* method raises its matching event only when something is subscribed. It
 * passes itself as sender and an EventParamsAd built from the network and the ad unit index.
 * Loaded, failed-to-load, showing, show-error, closed and leaving-app events are tagged
 * AdUnitType.banner, while started and rewarded events are tagged AdUnitType.reward.
 */
namespace CyraTo.Platforms.Other
{
	using System;
	using CyraTo.Common;

	public class OtherNotifier : IAdUnitNotifier
	{
		public event EventHandler<EventParamsAd> AdLoaded;

		public event EventHandler<EventParamsAd> AdFailedToLoad;

		public event EventHandler<EventParamsAd> AdShowing;

		public event EventHandler<EventParamsAd> AdShowError;

		public event EventHandler<EventParamsAd> AdClosed;

		public event EventHandler<EventParamsAd> AdLeavingApp;

		public event EventHandler<EventParamsAd> AdStarted;

		public event EventHandler<EventParamsAd> AdRewarded;

		/// <summary>
		/// Holds 0 until OnBannerHeight first runs; GetBannerHeight returns it unchanged.
		/// </summary>
		public int height { get; set; }


		public int GetBannerHeight()
		{
			return height;
		}

		public void OnBannerHeight(int _height)
		{
			UnityEngine.Debug.Log("banner height = " + _height);
			height = _height;
		}

		public void OnAdLoaded(int _network, int _adUnitIndex)
		{
			// The null check skips building event args when no handler is attached, since invoking
			// an event with no subscribers would throw.
			if (AdLoaded != null)
			{
				AdLoaded(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
			}
		}

		public void OnAdFailedToLoad(int _network, int _adUnitIndex)
		{
			if (AdFailedToLoad != null)
			{
				AdFailedToLoad(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
			}
		}

		public void OnAdShowing(int _network, int _adUnitIndex)
		{
			if (AdShowing != null)
			{
				AdShowing(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
			}
		}

		public void OnAdShowError(int _network, int _adUnitIndex)
		{
			if (AdShowError != null)
			{
				AdShowError(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
			}
		}

		public void OnAdClosed(int _network, int _adUnitIndex)
		{
			if (AdClosed != null)
			{
				AdClosed(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
			}
		}

		public void OnAdLeavingApp(int _network, int _adUnitIndex)
		{
			if (AdLeavingApp != null)
			{
				AdLeavingApp(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
			}
		}

		public void OnAdStarted(int _network, int _adUnitIndex)
		{
			if (AdStarted != null)
			{
				AdStarted(this, new EventParamsAd(_network, AdUnitType.reward, _adUnitIndex));
			}
		}

		public void OnAdRewarded(int _network, int _adUnitIndex, string _keyAdmob, string _valueAdmob)
		{
			// The key and value are only logged; the raised event carries just the network, type
			// and index.
			UnityEngine.Debug.LogError("key=" + _keyAdmob + " value=" + _valueAdmob);
			if (AdRewarded != null)
			{
				AdRewarded(this, new EventParamsAd(_network, AdUnitType.reward, _adUnitIndex));
			}
		}
	}
}
