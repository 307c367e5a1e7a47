/*
 * Receives ad callbacks from the Java plugin and turns them into C# events. The class is an
 * AndroidJavaProxy for the plugin's notifier interface, so Java invokes these methods by name, and
 * each name and parameter list must match that interface. Each On method raises its matching event
 * with an EventParamsAd built from the network, an ad-unit type and the ad-unit index, and does
 * nothing when no handler is subscribed. The banner height instead goes into a static field on
 * NotifierBanner.
 */
using UnityEngine;
using System;

using CyraTo.Common;
using CyraTo.Core;

namespace CyraTo.Platforms.Android
{
    public class AdUnitNotifier : AndroidJavaProxy, IAdUnitNotifier
    {
        /// <summary>
        /// The base-constructor string names the Java interface this proxy implements and must
        /// match the plugin's interface name exactly.
        /// </summary>
        public AdUnitNotifier() : base("com.yovoads.yovoplugin.IAdNotifier") { }

//--------------------------------------------------------------------------------------------------
        // method with height callback value
        public void OnBannerHeight(int _height)
        {
            // Written to a static field, so the latest reported height is shared by all readers
            // rather than held per notifier.
            NotifierBanner.m_height = _height;
        }
//--------------------------------------------------------------------------------------------------
        // interstitial | reward ad event
        public event EventHandler<EventParamsAd> AdLoaded;
        /// <summary>
        /// Handlers run on whichever thread the Java plugin uses for the callback, which need not
        /// be Unity's main thread.
        /// </summary>
        public void OnAdLoaded(int _network, int _adUnitIndex)
        {
            if (AdLoaded != null)
                AdLoaded(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
        }

        public event EventHandler<EventParamsAd> AdFailedToLoad;
        public void OnAdFailedToLoad(int _network, int _adUnitIndex)
        {
            if (AdFailedToLoad != null)
                AdFailedToLoad(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
        }

        public event EventHandler<EventParamsAd> AdShowing;
        public void OnAdShowing(int _network, int _adUnitIndex)
        {
            if (AdShowing != null)
                AdShowing(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
        }

        public event EventHandler<EventParamsAd> AdShowError;
        public void OnAdShowError(int _network, int _adUnitIndex)
        {
            if (AdShowError != null)
                AdShowError(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
        }

        public event EventHandler<EventParamsAd> AdClosed;
        public void OnAdClosed(int _network, int _adUnitIndex)
        {
            if (AdClosed != null)
                AdClosed(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
        }

        public event EventHandler<EventParamsAd> AdLeavingApp;
        public void OnAdLeavingApp(int _network, int _adUnitIndex)
        {
            if (AdLeavingApp != null)
                AdLeavingApp(this, new EventParamsAd(_network, AdUnitType.banner, _adUnitIndex));
        }
//--------------------------------------------------------------------------------------------------
        // reward ad event
        public event EventHandler<EventParamsAd> AdStarted;
        /// <summary>
        /// The two reward-only events below are tagged AdUnitType.reward.
        /// </summary>
        public void OnAdStarted(int _network, int _adUnitIndex)
        {
            if (AdStarted != null)
                AdStarted(this, new EventParamsAd(_network, AdUnitType.reward, _adUnitIndex));
        }

        public event EventHandler<EventParamsAd> AdRewarded;
        public void OnAdRewarded(int _network, int _adUnitIndex, string _keyAdmob, string _valueAdmob)
        {
            if (AdRewarded != null)
                AdRewarded(this, new EventParamsAd(_network, AdUnitType.reward, _adUnitIndex));
        }
//--------------------------------------------------------------------------------------------------
    }
}
