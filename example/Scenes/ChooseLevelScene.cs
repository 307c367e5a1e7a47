/*
 * Builds the choose-level scene through SceneData's Obj, Box and Set helpers. It creates the
 * application object with its start scene, the audio sources, the camera, four patient boxes and
 * three buttons. The patients and C_AnimalSelected are linked both ways: each button holds the
 * selector, and the selector holds the array. YManagerPrefab builds the _YManager object inside
 * the delegate given to Host.BuildPrefab, adding its manager and ad-unit components and filling
 * their fields by name.
 */
using CyraTo.Platforms.Android;
using Main;
using StandIn;
using UnityEngine;
using static Example.SceneData;
using static GameData.Enumerators;

namespace Example
{
    // The first scene: the Application object, the sounds, the camera, the choose-level screen with the four patients,
    // and the sound off / sound on / exit buttons (3D boxes tagged "but", read by C_Buttons).
    public static class ChooseLevelScene
    {
        /// <summary>
        /// Created as children of obj_Sounds; Program's Music reads the clip of au_music.
        /// </summary>
        static readonly string[] SOURCES = { "au_music", "au_sound", "au_sound2", "au_sound3", "au_soundLoop", "au_soundLoopVolume", "au_soundPeriod" };

        public static void Build()
        {
            Set(Obj("Application", 0, 0, 0, typeof(GameApplication)).GetComponent<GameApplication>(), "startedScene", GameScene._1_CHOOSE_LEVEL);

            Obj("obj_Sounds", 0, 0, 0, typeof(C_Audio));
            foreach (string source in SOURCES) Obj("obj_Sounds/" + source, 0, 0, 0, typeof(AudioSource));

            MainCamera();

            var selected = Obj("ChooseLevel/Animals", 0, 0, 0, typeof(C_AnimalSelected)).GetComponent<C_AnimalSelected>();
            var buttons = new ChooseButtonComponent[4];
            for (int i = 0; i < 4; i++)
            {
                // Centres fall at x -6, -2, 2 and 6, and the object is named after the enum value,
                // the same path Program taps.
                GameObject animal = Box("ChooseLevel/Animals/" + (AnimalTypes)i, -6f + i * 4f, -1f, 3f, 4f, typeof(Animator), typeof(ChooseButtonComponent));
                buttons[i] = animal.GetComponent<ChooseButtonComponent>();
                buttons[i].type = (AnimalTypes)i;
                Set(buttons[i], "mc_animalsSelected", selected);
            }
            // The array goes to the selector only after every button has its type and selector
            // set.
            Set(selected, "mmh_animals", buttons);

            Obj("Buttons", 0, 0, 0, typeof(C_Buttons));
            Button(C_Button.TypeBut.butSite, -7.8f);
            Button(C_Button.TypeBut.butRate, -6.4f);
            Button(C_Button.TypeBut.butExit, 7.8f);
        }

        /// <summary>
        /// The object is named after its button type, giving paths such as Buttons/butExit; every
        /// button sits at y 4, and the caller supplies x.
        /// </summary>
        static void Button(C_Button.TypeBut type, float x)
        {
            GameObject go = Obj("Buttons/" + type, x, 4f, 0, typeof(BoxCollider), typeof(C_Button));
            go.tag = "but";
            go.GetComponent<C_Button>().me_typeBut = type;
        }

        // the ad and support manager's prefab, as Resources/_YManager holds it
        public static GameObject YManagerPrefab()
        {
            return Host.BuildPrefab(() =>
            {
                var go = new GameObject("_YManager");
                var manager = go.AddComponent<YManager>();
                Set(manager, "m_dradetecAdsAccountId", "dradetec-account");
                Set(manager, "m_facebookAppId", "facebook-app");
                foreach (string on in new[] { "m_isAdmob", "m_isFacebook", "m_isUnityAds", "m_isChartboost", "m_bannerStartAwake",
                    "m_bannerIsBackgraund", "m_isBannerCallback", "m_isInterstitialCallback", "m_isRewardCallback" })
                    Set(manager, on, true);
                Set(manager, "m_bannerBackgraungColor", Color.white);
                Set(manager, "m_interstitialPeriodShow", 60);

                var units = go.AddComponent<AndroidExtra>();
                // Each ad-unit field gets a one-element array named from the field without its
                // first two characters: m_admobBanner becomes admobBanner-unit.
                foreach (string unit in new[] { "m_admobBanner", "m_admobInterstitial", "m_admobReward", "m_admobNative", "m_facebookBanner", "m_facebookInterstitial" })
                    Set(units, unit, new[] { unit.Substring(2) + "-unit" });
                Set(units, "m_unityAdsStore", "unity-store");
                Set(units, "m_chartboostIdApp", "chartboost-app");
                Set(units, "m_chartboostSignature", "chartboost-signature");
                return go;
            });
        }
    }
}
