using Main;
using StandIn;
using UnityEngine;
using static Example.SceneData;
using static GameData.Enumerators;

namespace Example
{
    // The scenes the game loads by name, and the start of the player: Unity would load the first scene of the build.
    public static class Scenes
    {
        public static void Register()
        {
            Host.AddScene("MainMenu", MainMenu);
            Host.AddScene("LOADING", () => MainCamera());
            Host.AddScene("_1_CHOOSE_LEVEL", ChooseLevelScene.Build);
            Host.AddScene("CROCODILE_SCENE", CrocodileScene.Build);
            Host.AddScene("LION_SCENE", LionScene.Build);
            Host.AddScene("HIPPO_SCENE", HippoScene.Build);
            Host.AddScene("GORILLA_SCENE", GorillaScene.Build);
        }

        // the main menu, a scene the game starts on: no state is registered for _0_MAIN_MENU (as for LOADING), so the
        // scene is named outside GameScene and gets the state of its Application's startedScene
        static void MainMenu()
        {
            Set(Obj("Application", 0, 0, 0, typeof(GameApplication)).GetComponent<GameApplication>(), "startedScene", GameScene._0_MAIN_MENU);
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
