/*
 * Declares the ad events that subscribers listen to, and On methods that take the raw network and
 * unit index ints, the same values EventParamsAd is built from.
 */
using System;

namespace CyraTo.Common
{
    /// <summary>
    /// Приемник событий рекламы из нативного кода платформы
    /// </summary>
    public interface IAdUnitNotifier
    {
        event EventHandler<EventParamsAd> AdLoaded;
        event EventHandler<EventParamsAd> AdFailedToLoad;
        event EventHandler<EventParamsAd> AdShowing;
        event EventHandler<EventParamsAd> AdShowError;
        event EventHandler<EventParamsAd> AdClosed;
        event EventHandler<EventParamsAd> AdLeavingApp;
        event EventHandler<EventParamsAd> AdStarted;
        event EventHandler<EventParamsAd> AdRewarded;

        /// <summary>
        /// OnBannerHeight has no matching event here, and OnAdRewarded carries an extra key and
        /// value string that EventParamsAd has no field for.
        /// </summary>
        void OnBannerHeight(int _height);
        void OnAdLoaded(int _network, int _adUnitIndex);
        void OnAdFailedToLoad(int _network, int _adUnitIndex);
        void OnAdShowing(int _network, int _adUnitIndex);
        void OnAdShowError(int _network, int _adUnitIndex);
        void OnAdClosed(int _network, int _adUnitIndex);
        void OnAdLeavingApp(int _network, int _adUnitIndex);
        void OnAdStarted(int _network, int _adUnitIndex);
        void OnAdRewarded(int _network, int _adUnitIndex, string _keyAdmob, string _valueAdmob);
    }
}
