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
            Host.AddScene("_0_MAIN_MENU", NewScene(MainMenu));
            Host.AddScene("LOADING", NewScene(() => MainCamera()));
            Host.AddScene("_1_CHOOSE_LEVEL", NewScene(ChooseLevelScene.Build));
            Host.AddScene("CROCODILE_SCENE", NewScene(CrocodileScene.Build));
            Host.AddScene("LION_SCENE", NewScene(LionScene.Build));
            Host.AddScene("HIPPO_SCENE", NewScene(HippoScene.Build));
            Host.AddScene("GORILLA_SCENE", NewScene(GorillaScene.Build));
        }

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
