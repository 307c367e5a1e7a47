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
            Add("MainMenu", MainMenu);
            Add("LOADING", () => MainCamera());
            Add("_1_CHOOSE_LEVEL", ChooseLevelScene.Build);
            Add("CROCODILE_SCENE", CrocodileScene.Build);
            Add("LION_SCENE", LionScene.Build);
            Add("HIPPO_SCENE", HippoScene.Build);
            Add("GORILLA_SCENE", GorillaScene.Build);
        }

        // each scene is built anew: no object of an earlier scene (nor one it kept) is taken again by its path
        static void Add(string name, System.Action build) => Host.AddScene(name, () => { Forget(); build(); });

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
