/*
 * Android variant of AdUnitData that takes the store identifier from the running package and
 * builds the site, rate and more-games links from it.
 */
using UnityEngine;

using CyraTo.Common;

namespace CyraTo.Platforms.Android
{
    public class AndroidExtra : AdUnitData
    {
		static public bool    m_isAdmobBanner ;
		static public bool    m_isAdmobInterstitial ;
		static public bool    m_isfacebookBanner ;
		static public bool    m_isfacebookInterstitial;

        void Start()
        {
            // The identifier is synced on a device only.
            if (Application.platform == RuntimePlatform.Android)
            {
                GetStoreIdentifier();
            }
        }

        public override string GetStoreIdentifier()
        {
            // Resets the stored identifier when it is empty or differs from
            // Application.identifier, so the returned value follows the running package.
            if (base.GetStoreIdentifier() == string.Empty || base.GetStoreIdentifier() != Application.identifier)
            {
                SetStoreIdentifier(Application.identifier);
            }
            return base.GetStoreIdentifier();
        }

        public override string GetUrlSite()
        {
            return "http://studio.example/game/" + GetStoreIdentifier();
        }

        public override string GetUrlRate()
        {
            return "market://details?id=" + GetStoreIdentifier();
        }

        public override string GetUrlMoreGames()
        {
            return "market://search?q=pub:" + "Games from Example Studio !";
        }
    }
}
