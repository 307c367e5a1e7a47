/*
 * Subscribes to each ad event of the notifier that YSDK.GetNotifiers returns, routing it to an
 * empty virtual method of the same name, so a subclass overrides only what it handles.
 */
using CyraTo.Common;

namespace CyraTo.Core {

// base of the ad notifiers: the platform notifier's events reach the handlers of the subclass
public class Notifier
{
	public IAdUnitNotifier mc_notifier;

	public Notifier() {
		mc_notifier = YSDK.GetNotifiers();

		// When no notifier comes back nothing is subscribed, so these handlers are never called by
		// it, and mc_notifier stays null for subclasses to check.
		if(mc_notifier != null) {
			mc_notifier.AdLoaded += OnAdLoaded;
			mc_notifier.AdFailedToLoad += OnAdFailedToLoad;
			mc_notifier.AdShowing += OnAdShowing;
			mc_notifier.AdShowError += OnAdShowError;
			mc_notifier.AdClosed += OnAdClosed;
			mc_notifier.AdLeavingApp += OnAdLeavingApp;
			mc_notifier.AdStarted += OnAdStarted;
			mc_notifier.AdRewarded += OnAdRewarded;
		}
	}

	public virtual void OnAdLoaded(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdFailedToLoad(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdShowing(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdShowError(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdClosed(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdLeavingApp(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdStarted(object _sender, EventParamsAd _paramsAd) {}
	public virtual void OnAdRewarded(object _sender, EventParamsAd _paramsAd) {}
}
}
