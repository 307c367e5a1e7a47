using CyraTo.Platforms.Android;
using Main;
using StandIn;
using UnityEngine;
using static Example.SceneData;
using static GameData.Enumerators;

namespace Example
{
    // The first scene: the Application object, the sounds, the camera and the choose-level screen with the four patients.
    public static class ChooseLevelScene
    {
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
                GameObject animal = Box("ChooseLevel/Animals/" + (AnimalTypes)i, -6f + i * 4f, -1f, 3f, 4f, typeof(Animator), typeof(ChooseButtonComponent));
                buttons[i] = animal.GetComponent<ChooseButtonComponent>();
                buttons[i].type = (AnimalTypes)i;
                Set(buttons[i], "mc_animalsSelected", selected);
            }
            Set(selected, "mmh_animals", buttons);
        }

        // the ad and support manager's prefab, as Resources/_YManager holds it
        public static GameObject YManagerPrefab()
        {
            return Host.BuildPrefab(() =>
            {
                var go = new GameObject("_YManager");
                go.AddComponent<YManager>();
                go.AddComponent<AndroidExtra>();
                return go;
            });
        }
    }
}
