using StandIn;
using UnityEngine;
using static Example.SceneData;

namespace Example
{
    // The scenes the game loads by name, and the start of the player: Unity would load the first scene of the build.
    public static class Scenes
    {
        public static void Register()
        {
            Add("_0_MAIN_MENU", MainMenu);
            Add("LOADING", () => MainCamera());
            Add("_1_CHOOSE_LEVEL", ChooseLevelScene.Build);
            Add("CROCODILE_SCENE", CrocodileScene.Build);
            Add("LION_SCENE", LionScene.Build);
            Add("HIPPO_SCENE", HippoScene.Build);
            Add("GORILLA_SCENE", GorillaScene.Build);
        }

        // each load makes its scene's objects anew, as Unity does: the objects kept from an earlier scene are not reused
        static void Add(string name, System.Action build) => Host.AddScene(name, () => { SceneData.Forget(); build(); });

        static void MainMenu()
        {
            MainCamera();
            Box("MainMenu/PlayButton", 0f, 0f, 3f, 2f, typeof(ButtonHandlerComponent));
        }

        // the engine's start: the prefab in Resources, the first scene loaded, its first frames run
        public static void Boot(string firstScene = "_1_CHOOSE_LEVEL")
        {
            Host.Reset();
            Register();
            Host.PutPrefab("_YManager", ChooseLevelScene.YManagerPrefab());
            Host.LoadFirstScene(firstScene);
            Host.Frames(2);
        }
    }
}
