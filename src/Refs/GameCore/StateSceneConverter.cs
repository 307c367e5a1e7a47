/*
 * Maps a GameScene value to a new IAppState whose SetState installs that scene's managers.
 * HIPPO_SCENE maps to GippoGameState.
 */
using static GameData.Enumerators;

using UnityEngine;

namespace GameCore
{
    class StateSceneConverter
    {
        public static IAppState ConvertSceneToState(GameScene sceneName)
        {
            switch (sceneName)
            {
                case GameScene._0_MAIN_MENU:
                    return new MainMenuState();
                case GameScene._1_CHOOSE_LEVEL:
                    return new ChooseGameState();
                // LOADING has no state, so callers receive null for it.
                case GameScene.LOADING:
                    return null;
                case GameScene.CROCODILE_SCENE:
                    return new CrocodileGameState();
                case GameScene.LION_SCENE:
                    return new LionGameState();
                case GameScene.HIPPO_SCENE:
                    return new GippoGameState();
                case GameScene.GORILLA_SCENE:
                    return new GorillaGameState();
                // Any value not listed here falls back to the main-menu state.
                default:
                    return new MainMenuState();
            }
        }
    }
}
