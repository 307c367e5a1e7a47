/*
 * Boots the example game and checks what it sends to the Android side, as recorded in
 * Host.AndroidCalls, along with the exceptions, quits and analytics events that Host records. Each
 * test starts with TestGame.Boot, so it runs against fresh static state. Calls filters the
 * recorded Android calls by method name and returns their argument arrays, and Console captures
 * what an action writes to standard output. Several tests then drive the game further by invoking
 * the notifier or dialog objects the game handed to Android, and assert on the calls that follow.
 */
using System;
using System.IO;
using System.Linq;
using CyraTo.Common;
using CyraTo.Core;
using CyraTo.Platforms.Ios;
using CyraTo.Platforms.Other;
using StandIn;
using UnityEngine;
using Xunit;
using static Example.SceneData;

namespace Tests
{
    public class ServicesTests
    {
        // the game object waiting for a rewarded ad
        class Rewarded : MonoBehaviour
        {
            /// <summary>
            /// The last argument array delivered, expected as {granted, item, count}.
            /// </summary>
            public object[] answer;
            /// <summary>
            /// Counts deliveries, so a test can prove each ad answers exactly once.
            /// </summary>
            public int answers;

            void OnReward(object[] value) { answer = value; answers++; }
        }

        /// <summary>
        /// Keeps the recording order. For example, Calls("SetGravity") gives one argument array
        /// whose first element is 81.
        /// </summary>
        static object[][] Calls(string method) => Host.AndroidCalls.Where(c => c.method == method).Select(c => c.args).ToArray();

        /// <summary>
        /// The fully qualified System.Console is needed because this method's own name hides the
        /// class.
        /// </summary>
        static string Console(Action action)
        {
            TextWriter console = System.Console.Out;
            var log = new StringWriter();
            System.Console.SetOut(log);
            // The finally block restores the saved writer even when the action throws, so later
            // output does not keep landing in the StringWriter.
            try { action(); } finally { System.Console.SetOut(console); }
            return log.ToString();
        }

        [Fact]
        public void AtStartTheAdsAreSetUpFromThePrefabAndYSupportStopsThemWhenHidden()
        {
            TestGame.Boot();

            object[][] networks = Calls("AddNetwork");
            // The four networks are registered with indices 0 to 3, in that order.
            Assert.Equal(new object[] { 0, 1, 2, 3 }, networks.Select(a => a[0]));
            Assert.Equal(new[] { "admobBanner-unit" }, networks[0][2]);
            Assert.Equal("chartboost-app|chartboost-signature", networks[3][1]);
            object[] notifiers = Calls("SetNotifiers").Single();
            Assert.All(notifiers.Take(3), n => Assert.IsType<CyraTo.Platforms.Android.AdUnitNotifier>(n));
            Assert.Equal(81, Calls("SetGravity").Single()[0]);
            Assert.Equal(60, Calls("SetInterstitialPeriod").Single()[0]);
            Assert.Equal("#FFFFFFFF", Calls("SetBackgroundColor").Single()[0]);
            // Skips to the first Start call and takes the next one, proving the banner is shown
            // right after Start.
            Assert.Equal(new[] { "Start", "ShowBanner" }, Host.AndroidCalls.Select(c => c.method).SkipWhile(m => m != "Start").Take(2));
            Assert.NotNull(YSDK.mc_support);

            YSupport.InterstitialShow();
            // Once ads are hidden, the second InterstitialShow must reach Android no more; only
            // one ShowInterstitial is recorded, plus one HideBanner.
            YSupport.AdsHide(true);
            YSupport.InterstitialShow();
            Assert.Single(Calls("ShowInterstitial"));
            Assert.Single(Calls("HideBanner"));
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void ARewardedAdAnswersTrueAndAClosedOneFalseEachOnce()
        {
            TestGame.Boot();
            // The third notifier passed to SetNotifiers is the one that reports rewarded-ad
            // events.
            var reward = (IAdUnitNotifier)Calls("SetNotifiers").Single()[2];
            Rewarded waiting = new GameObject("Shop").AddComponent<Rewarded>();

            YManager.RewardShow(waiting.gameObject, "OnReward", "coins", "5");
            // Rewarded and then closed, so the waiting object receives true with the item and
            // count.
            reward.OnAdRewarded(0, 0, "coins", "5");
            reward.OnAdClosed(0, 0);
            Assert.Equal(new object[] { true, "coins", "5" }, waiting.answer);

            YManager.RewardShow(waiting.gameObject, "OnReward", "life", "1");
            // Closed without a reward gives false. The show error that follows must not deliver a
            // second answer, so the total stays at two.
            reward.OnAdClosed(0, 0);
            reward.OnAdShowError(0, 0);
            Assert.Equal(new object[] { false, "life", "1" }, waiting.answer);
            Assert.Equal(2, waiting.answers);
            Assert.Equal(2, Calls("ShowRewarded").Length);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void PopupsReachTheAndroidSupportAndTheExitDialogsZeroQuits()
        {
            TestGame.Boot();
            // The dialog is the single ISupport passed as the last argument of a recorded "new"
            // call; Single fails if there are none or several.
            var dialog = Calls("new").Select(a => a.LastOrDefault()).OfType<ISupport>().Single();

            YManager.ToastShow(1, "Hello");
            YManager.PopupsShow("rate", "Rate us", "Do you like the clinic?", "Yes", "No");
            Assert.Equal(new object[] { 1, "Hello" }, Calls("ToastShow").Single());
            Assert.Equal(new object[] { "rate", "Rate us", "Do you like the clinic?", "Yes", "No" }, Calls("ShowPopups").Single());

            YSDK.mc_support.ShowAppTryExit();
            Assert.Single(Calls("ShowAppTryExit"));
            Assert.False(Host.QuitCalled);
            // Answer 1 leaves the game running; only answer 0 makes it quit.
            dialog.OnAppTryExit(1);
            Assert.False(Host.QuitCalled);
            dialog.OnAppTryExit(0);
            Assert.True(Host.QuitCalled);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void EachPlatformGivesItsStoreIdentifierAndLinks()
        {
            TestGame.Boot();
            AdUnitData android = YSDK.GetAdUnitPlatform(GameObject.Find("_YManager"));
            Assert.Equal("market://details?id=" + Application.identifier, android.GetUrlRate());

            var ios = new GameObject("Ios").AddComponent<IosExtra>();
            ios.SetStoreIdentifier("12345");
            // A five-digit identifier makes GetStoreIdentifier print a warning.
            Assert.Contains("Ios Store Identifier not correction", Console(() => ios.GetStoreIdentifier()));
            ios.SetStoreIdentifier("1234567890");
            // A ten-digit identifier prints nothing and builds the rate URL from it.
            Assert.Equal("", Console(() => Assert.Equal("itms-apps://itunes.apple.com/app/id1234567890", ios.GetUrlRate())));

            var other = new GameObject("Other").AddComponent<OtherExtra>();
            other.SetStoreIdentifier("com.someone.else");
            // A foreign identifier is not taken, and the value returned stays com.dummy.test.
            Assert.Equal("com.dummy.test", other.GetStoreIdentifier());
            other.SetStoreIdentifier(Application.identifier);
            Assert.Equal(Application.identifier, other.GetStoreIdentifier());
            Assert.Equal("", other.GetUrlRate());
        }

        [Fact]
        public void TheSoundButtonsSilenceAndBringBackTheSoundsAndTheExitButtonQuits()
        {
            TestGame.Boot();
            GameObject sounds = GameObject.Find("obj_Sounds");
            AudioSource music = GameObject.Find("au_music").GetComponent<AudioSource>();

            Tap(GameObject.Find("Buttons/butSite"));
            // Ten frames give the tap's effects time to run before checking.
            Host.Frames(10);
            // Every one of the first seven children of obj_Sounds must be inactive.
            Assert.All(Enumerable.Range(0, 7), i => Assert.False(sounds.transform.GetChild(i).gameObject.activeSelf));
            Assert.False(music.isPlaying);

            Tap(GameObject.Find("Buttons/butRate"));
            Host.Frames(10);
            Assert.All(Enumerable.Range(0, 7), i => Assert.True(sounds.transform.GetChild(i).gameObject.activeSelf));
            Assert.True(music.isPlaying);

            Tap(GameObject.Find("Buttons/butExit"));
            Host.Frames(10);
            Assert.True(Host.QuitCalled);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void AtStartTheAnalyticsGetTheGamesEvents()
        {
            TestGame.Boot();

            // An event's name is the text before its '('.
            Assert.Equal(new[] { "login", "progress", "post_score", "join_group", "level_up" }, Host.AnalyticsEvents.Select(e => e.Substring(0, e.IndexOf('('))));
            // 3.140000104904175 is the float 3.14 widened to a double.
            Assert.Equal("level_up(level=5, character=mrspoon, hit_accuracy=3.140000104904175)", Host.AnalyticsEvents[4]);
        }
    }
}
