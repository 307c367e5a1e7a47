using UnityEngine;

public class YSupport : MonoBehaviour {

	#region 客服接口

	//是否显示过游戏内容
	public static bool m_isAds = true;

	/// <summary>
	/// 插播
	/// </summary>
	public static void InterstitialShow()
	{
		// Once AdsHide(true) clears m_isAds, no interstitial is shown again for the session.
		if(m_isAds) 
		{
			YManager.InterstitialShow();
		}

	}

	/// <summary>
	/// 隐藏广告
	/// </summary>
	/// <param name="_isOpen">If set to <c>true</c> is open.</param>
	public static void AdsHide(bool _isOpen) 
	{
		// Passing false leaves ads and the banner unchanged.
		if(_isOpen) 
		{
			m_isAds = false;
			YManager.BannerHide();
		}
	}
	#endregion
}
