/*
 * Supplies store and ad configuration with empty values for every ad network identifier and URL.
 * The store identifier getter compares the value held by AdUnitData with the running application's
 * identifier, and overwrites it with a fixed identifier when it is empty or differs. Start runs
 * that check once, and only on Android. The URL getters log a message and return an empty string.
 */
using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Platforms.Other
{
    public class OtherExtra : AdUnitData
    {
        /// <summary>
        /// These are static, so all instances share a single value of each flag.
        /// </summary>
        public static bool       m_isAdmobBanner;
        public static bool       m_isAdmobInterstitial;
        public static bool       m_isfacebookBanner;
        public static bool       m_isfacebookInterstitial;

        private void Start()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                GetStoreIdentifier();
            }
        }

        public override string GetStoreIdentifier()
        {
            // Example: with Application.identifier "com.a.b", a stored "com.a.b" is kept, while ""
            // or "com.x.y" is replaced. After a replacement the stored value still differs from
            // Application.identifier, so every later call replaces it again.
            if (base.GetStoreIdentifier() == string.Empty || base.GetStoreIdentifier() != Application.identifier)
            {
                SetStoreIdentifier("com.dummy.test");
            }
            // The value is read back through the base class, so the result includes any
            // replacement made just above.
            return base.GetStoreIdentifier();
        }

        public override string GetUrlSite()
        {
            Debug.Log("Go to your site");
            return string.Empty;
        }

        public override string GetUrlRate()
        {
            Debug.Log("Go to your rate");
            return string.Empty;
        }

        public override string GetUrlMoreGames()
        {
            Debug.Log("Go to more games");
            return string.Empty;
        }

        /// <summary>
        /// The AdMob banner and interstitial, Facebook and Vungle getters each return three empty
        /// slots, and the AdMob reward and native getters return one; callers must index within
        /// those lengths.
        /// </summary>
        public string[] GetAdmobBanner()
        {
            return new string[] { string.Empty,
                                  string.Empty,
                                  string.Empty
                                };
        }
        public string[] GetAdmobInterstitial()
        {
            return new string[] { string.Empty,
                                  string.Empty,
                                  string.Empty
                                };
        }
        public string[] GetAdmobReward()
        {
            return new string[] { string.Empty };
        }
        public string[] GetAdmobNative()
        {
            return new string[] { string.Empty };
        }

        public string[] GetFacebookBanner()
        {
            return new string[] { string.Empty,
                                  string.Empty,
                                  string.Empty
                                };
        }
        public string[] GetFacebookInterstitial()
        {
            return new string[] { string.Empty,
                                  string.Empty,
                                  string.Empty 
                                };
        }

        public string[] GetVungleInterstitial()
        {
            return new string[] { string.Empty,
                                  string.Empty,
                                  string.Empty
                                };
        }
        public string[] GetVungleReward()
        {
            return new string[] { string.Empty,
                                  string.Empty,
                                  string.Empty
                                };
        }

        /// <summary>
        /// The Unity Ads and Chartboost settings are single strings, and all of them are empty.
        /// </summary>
        public string GetUnityAdsStore()
        {
            return string.Empty;
        }

        public string GetChartboostIdApp()
        {
            return string.Empty;
        }
        public string GetChartboostSignature()
        {
            return string.Empty;
        }
    }
}
