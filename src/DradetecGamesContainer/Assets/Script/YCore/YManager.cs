/*
 * Sets up and fronts an ads SDK, YSDK, from a single persistent scene object. Create instantiates
 * the _YManager prefab once, keeps it across scene loads and runs Init. Init starts YSDK with the
 * account id and, only if that succeeds, registers each enabled ad network, installs notifiers,
 * applies banner and interstitial settings, starts the SDK and may show the banner. The static
 * methods forward directly to YSDK, while RateApp and OpenSite flip the shared music flags
 * bgMusicOff and isButtonDown.
 */
using UnityEngine;
using CyraTo.Core;
using CyraTo.Common;

//场景开始调度
public class YManager : MonoBehaviour
{
	/// <summary>
	/// Set only by Create; while it is null, RateApp, OpenSite and MoreGames do nothing and Create
	/// will build the object.
	/// </summary>
	private static YManager mc_this;

	#region 广告开关
		[SerializeField] private string m_dradetecAdsAccountId;
		[SerializeField] private string m_facebookAppId;

		[SerializeField] private bool m_isAdmob;
		[SerializeField] private bool m_isFacebook;
		[SerializeField] private bool m_isUnityAds;
		[SerializeField] private bool m_isChartboost;

		[SerializeField] private bool m_bannerStartAwake;

		[SerializeField] private BannerGravity m_bannerGravity = BannerGravity.Bottom;
		[SerializeField] private bool m_bannerIsBackgraund;
		[SerializeField] private Color m_bannerBackgraungColor;
		[SerializeField] private int m_interstitialPeriodShow;//间隙

		/// <summary>
		/// Each flag decides whether Init hands YSDK a new notifier for that ad kind or null.
		/// </summary>
		[SerializeField] private bool m_isBannerCallback;
		[SerializeField] private bool m_isInterstitialCallback;
		[SerializeField] private bool m_isRewardCallback;
		[SerializeField] private bool m_isNativeCallback;

	//------------------ Module

		private static AdUnitData m_adUnitData;

	#endregion

	#region Enums

		public enum BannerGravity
		{
			Top, 
			Bottom, 
			TopLeft, 
			TopRight,
			BottomLeft,
			BottomRight,
			/// <summary>
			/// Choosing ApplyFromSite makes Init skip BannerSetGravity entirely.
			/// </summary>
			ApplyFromSite
		}

	#endregion

	public C_Audio c_Audio;

	//背景
	public static bool bgMusicOff = false;
	//音乐button
	public static bool isButtonDown = false;

	/// <summary>
	/// 创建 YManager
	/// </summary>
	/// <returns></returns>
	public static bool Create()
	{
		if (mc_this == null)
		{
			// Needs a prefab named _YManager in a Resources folder with YManager on its root;
			// renaming drops the (Clone) suffix that Instantiate adds.
			GameObject _gameObject = Instantiate(Resources.Load("_YManager")) as GameObject;
			_gameObject.name = "_YManager";
			DontDestroyOnLoad(_gameObject);

			mc_this = _gameObject.GetComponent<YManager>();
			mc_this.Init();

			Debug.LogWarning( "Create _YManager ..." );
			return true;
		}
		return false;
	}

	private void Init()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//链接
		if( YSDK.Init( m_dradetecAdsAccountId, false ) )
		{
			// The ad unit ids are read only after YSDK.Init succeeds, and every AddNetwork call
			// below reuses them.
			m_adUnitData = YSDK.GetAdUnitPlatform( gameObject );

			if( m_isAdmob )
			{
				YSDK.AddNetwork( AdUnitNetwork.admob, null, m_adUnitData.GetAdmobBanner(), m_adUnitData.GetAdmobInterstitial(), m_adUnitData.GetAdmobReward(), m_adUnitData.GetAdmobNative() );
			}
			if( m_isFacebook )
			{
				YSDK.AddNetwork( AdUnitNetwork.facebook, m_facebookAppId, m_adUnitData.GetFacebookBanner(), m_adUnitData.GetFacebookInterstitial(), null, null ); 
			}
			if( m_isUnityAds )
			{
				YSDK.AddNetwork( AdUnitNetwork.unity, m_adUnitData.GetUnityAdsStore(), null, null, null, null );
			}
			if( m_isChartboost )
			{
				// Chartboost gets its app id and signature joined by "|" in the single app-id
				// argument, and "Default" as its interstitial and reward placement.
				YSDK.AddNetwork( AdUnitNetwork.chartboost, m_adUnitData.GetChartboostIdApp() + "|" + m_adUnitData.GetChartboostSignature(), null, new string[] { "Default" }, new string[] { "Default" }, null );
			}
				
			YSDK.SetNotifiers( m_isBannerCallback ? ( new NotifierBanner().mc_notifier ) : null, m_isInterstitialCallback ? ( new NotifierInterstitial().mc_notifier ) : null, m_isRewardCallback ? ( new NotifierReward().mc_notifier ) : null );


			if( m_bannerGravity != BannerGravity.ApplyFromSite ) 
			{
				BannerSetGravity( m_bannerGravity );
			}	
				
			YSDK.InterstitialSetPeriod( m_interstitialPeriodShow );

			// The background flag is always sent; the colour is sent only when the background is
			// on.
			BannerSetBackground( m_bannerIsBackgraund );
			if( m_bannerIsBackgraund )
			{
				BannerSetBackgroundColor( m_bannerBackgraungColor );
			}
				
			// Start comes after all networks, notifiers and settings are applied, and BannerShow
			// only after Start.
			YSDK.Start();

			if( m_bannerStartAwake )
			{
				BannerShow();
			}
		}
		//客服
		YSDK.SupportCreate();
	}

	private void OnApplicationPause( bool _isPause )
	{
		YSDK.OnApplicationPause( _isPause );
	}


	#region Static Method

	public static void BannerSetGravity( BannerGravity _gravity )
	{
		YSDK.BannerSetGravity( _gravity );
	}

	public static void BannerSetBackground( bool _isShow )
	{
		YSDK.BannerSetBackground( _isShow );
	}

	public static void BannerSetBackgroundColor( Color _color )
	{
		// ToHtmlStringRGBA returns eight hex digits without a leading #, so opaque white becomes
		// "#FFFFFFFF".
		YSDK.BannerSetBackgroundColor( "#" + ColorUtility.ToHtmlStringRGBA( _color ) );
	}

	public static void BannerShow()
	{
		YSDK.BannerShow();
	}

	public static void BannerHide()
	{
		YSDK.BannerHide();
	}

	public static void InterstitialShow()
	{
		YSDK.InterstitialShow();
	}

	public static void InterstitialSetPeriod( int _interstitialPeriodShow )
	{
		YSDK.InterstitialSetPeriod( _interstitialPeriodShow );
	}



	public static void RewardShow( GameObject _parentObj, string _methodCallback, string _rewardKey, string _rewardValue )
	{
		YSDK.RewardShow( _parentObj, _methodCallback, _rewardKey, _rewardValue );
	}

	public static void ToastShow( int _showTime, string _message )
	{
		YSDK.ToastShow( _showTime, _message );
	}

	public static void PopupsShow( string _callBackParams, string _title, string _mess, string _butYes )
	{
		YSDK.PopupsShow( _callBackParams, _title, _mess, _butYes ); 
	}
	public static void PopupsShow( string _callBackParams, string _title, string _mess, string _butYes, string _butNo )
	{
		YSDK.PopupsShow( _callBackParams, _title, _mess, _butYes, _butNo );
	}

	public static void PopupsShow( string _callBackParams, string _title, string _mess, string _butYes, string _butNo, string _butLaiter )
	{
		YSDK.PopupsShow( _callBackParams, _title, _mess, _butYes, _butNo, _butLaiter );
	}

	/// <summary>
	/// 声音开启
	/// </summary>
	public static void RateApp()
	{
		// Turns music back on: only when bgMusicOff is true does it clear the flag and set
		// isButtonDown; nothing here resets isButtonDown.
		if (mc_this != null)
		{
			if (bgMusicOff == true)
			{
				Debug.Log("=========声音开");
				bgMusicOff = false;
				isButtonDown = true;
			}
			Debug.Log("==========rateApp==========");
		}
	}

	/// <summary>
	/// 声音关
	/// </summary>
	public static void OpenSite()
	{
		if (mc_this != null)
		{
			// Mirror of RateApp: sets bgMusicOff only if it was false, and marks isButtonDown.
			if (bgMusicOff == false)
			{
				Debug.Log("=========声音关");
				bgMusicOff = true;
				isButtonDown = true;
			}
			Debug.Log("======opensite========");
		}
	}

	/// <summary>
	/// 更多游戏
	/// </summary>
	public static void MoreGames()
	{
		if (mc_this != null)
		{		
			Debug.Log("========moreGame======");
		}
	}

	/// <summary>
	/// 游戏试图退出
	/// </summary>
	public static void AppTryExit()
	{
		Debug.Log("=====appTryExit========");
		YSDK.ShowAppTryExit();
	}

	public static void AppExit()
	{
		try 
		{
			// Any exception thrown by the call on gmTerminator.gm falls back to Application.Quit.
			gmTerminator.gm.gmst_sendMsgToAndroid("u3dToJava_exit", null);
		}
		catch (System.Exception)
		{
			Application.Quit();
		}
	}
	#endregion
}
