/*
 * Defines the ad unit types, networks and banner positions, and the event arguments that say which
 * network, type and unit index an ad event concerns.
 */
using System;

namespace CyraTo.Common
{
    public enum AdUnitType
    {
        banner,
        interstitial,
        reward,
        native
    }

    public enum AdUnitNetwork
    {
        admob,
        facebook,
        unity,
        chartboost
    }

    public enum AdBannerGravity
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// Параметры события рекламы: сеть, тип и индекс рекламного блока
    /// </summary>
    public class EventParamsAd : EventArgs
    {
        public readonly AdUnitNetwork s_adUnitNetwork;
        public readonly AdUnitType s_adUnitType;
        public readonly int s_adUnitIndex;

        public EventParamsAd(int _network, AdUnitType _adUnitType, int _adUnitIndex)
        {
            // The network arrives as an int and is cast, so 1 gives facebook and 3 gives
            // chartboost; an int with no named member is kept without a check.
            s_adUnitNetwork = (AdUnitNetwork)_network;
            s_adUnitType = _adUnitType;
            s_adUnitIndex = _adUnitIndex;
        }
    }
}
