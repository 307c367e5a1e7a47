/*
 * Tracks the current GameScene, starts loading another one, and has the signature of Unity's
 * sceneLoaded handler.
 */
using UnityEngine.SceneManagement;
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public interface ISceneManager : IManager
    {
        void SceneLoadedEventHandler(Scene scene, LoadSceneMode mode);
        GameScene GetCurrentScene();
        void StartLoadingNewScene(GameScene scene);
    }
}
