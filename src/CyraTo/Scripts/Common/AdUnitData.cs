/*
 * Holds a game's store identifier and its ad unit ids for AdMob, Facebook, Unity Ads and
 * Chartboost, filled in through the Unity inspector's serialized fields. Getters hand the values
 * back, and only the store identifier can also be set from code. The site, rate and more-games
 * URLs are empty here and left for subclasses to override.
 */
using UnityEngine;

namespace CyraTo.Common
{
    /// <summary>
    /// Данные игры в магазине и рекламные блоки сетей
    /// </summary>
    public class AdUnitData : MonoBehaviour
    {
        [SerializeField] private string m_storeIdentifier = string.Empty;

        /// <summary>
        /// Each network and ad type has an array, so several unit ids can be listed; every field
        /// defaults to empty.
        /// </summary>
        [SerializeField] private string[] m_admobBanner = new string[0];
        [SerializeField] private string[] m_admobInterstitial = new string[0];
        [SerializeField] private string[] m_admobReward = new string[0];
        [SerializeField] private string[] m_admobNative = new string[0];
        [SerializeField] private string[] m_facebookBanner = new string[0];
        [SerializeField] private string[] m_facebookInterstitial = new string[0];
        [SerializeField] private string m_unityAdsStore = string.Empty;
        [SerializeField] private string m_chartboostIdApp = string.Empty;
        [SerializeField] private string m_chartboostSignature = string.Empty;

        /// <summary>
        /// Возваратить строку StoreIdentifier - код игры в магазине
        /// </summary>
        public virtual string GetStoreIdentifier()
        {
            return m_storeIdentifier;
        }

        public void SetStoreIdentifier(string _storeIdentifier)
        {
            m_storeIdentifier = _storeIdentifier;
        }

        public virtual string GetUrlSite()
        {
            return string.Empty;
        }

        public virtual string GetUrlRate()
        {
            return string.Empty;
        }

        public virtual string GetUrlMoreGames()
        {
            return string.Empty;
        }

        /// <summary>
        /// The arrays are returned as they are, not copied, so a caller that changes an element
        /// changes the stored ids.
        /// </summary>
        public string[] GetAdmobBanner() { return m_admobBanner; }
        public string[] GetAdmobInterstitial() { return m_admobInterstitial; }
        public string[] GetAdmobReward() { return m_admobReward; }
        public string[] GetAdmobNative() { return m_admobNative; }
        public string[] GetFacebookBanner() { return m_facebookBanner; }
        public string[] GetFacebookInterstitial() { return m_facebookInterstitial; }
        public string GetUnityAdsStore() { return m_unityAdsStore; }
        public string GetChartboostIdApp() { return m_chartboostIdApp; }
        public string GetChartboostSignature() { return m_chartboostSignature; }
    }
}
