using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Platforms.Ios
{
    /// <summary>
    /// iOS store data. Validation only logs errors; the stored identifier is returned unchanged
    /// either way.
    /// </summary>
    public class IosExtra : AdUnitData
    {
        /// <summary>
        /// Runs the check once at startup on a device, so a bad identifier shows in the log early.
        /// </summary>
        private void Start()
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GetStoreIdentifier();
            }
        }

        /// <summary>
        /// Возваратить строку StoreIdentifier - код игры в магазине
        /// </summary>
        public override string GetStoreIdentifier()
        {
            if (base.GetStoreIdentifier() == string.Empty)
            {
                Debug.LogError("Ios Store Identifier is empty");
            }
            else
            {
                long storeIdNumber = 0;
                // A valid identifier must parse as a long and be exactly 10 characters long.
                if (!long.TryParse(base.GetStoreIdentifier(), out storeIdNumber) || base.GetStoreIdentifier().Length != 10)
                {
                    Debug.LogError("Ios Store Identifier not correction");
                }
            }
            return base.GetStoreIdentifier();
        }
        /// <summary>
        /// Возваратить строку GetUrlSite - сайт игры
        /// </summary>
        public override string GetUrlSite()
        {
            // Each URL getter calls GetStoreIdentifier, so every call re-runs the validation and
            // may log again.
            return "http://yovogames.example/ios/" + GetStoreIdentifier();
        }
        /// <summary>
        /// Возваратить строку GetUrlRate - рейтинг игры в магазине
        /// </summary>
        public override string GetUrlRate()
        {
            return "itms-apps://itunes.apple.com/app/id" + GetStoreIdentifier();
        }
        /// <summary>
        /// Возваратить строку GetUrlMoreGames - еще игры в магазине
        /// </summary>
        public override string GetUrlMoreGames()
        {
            return string.Empty;
        }
    }
}
