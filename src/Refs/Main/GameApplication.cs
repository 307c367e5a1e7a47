/*
 * A single persistent MonoBehaviour that drives the game. The first instance keeps itself across
 * scene loads, and any later copy destroys itself. Start initialises the game, and YFirebase is
 * initialised only when YManager.Create returns true. Each frame is forwarded to the game's
 * Update, and each scene load is passed to the scene manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using GameCore.Managers;

using static GameData.Enumerators;

namespace Main
{
    public class GameApplication : MonoBehaviour
    {    
        public GameScene startedScene;

        public static GameApplication instance;

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else
            {
                Destroy(gameObject);
                // Returning here stops a duplicate from subscribing to sceneLoaded, so each load
                // is forwarded only once.
                return;
            }
            DontDestroyOnLoad(this);
            SceneManager.sceneLoaded += SceneWasLoadedEventHandler;
        }

        private void Start()
        {
            GameApp.Game.Instance.Init();
            if (YManager.Create())
                YFirebase.Init();
        }    

        private void Update()
        {
            GameApp.Game.Instance.Update();
        }

        private void OnDestroy()
        {
        }

        private void LoadScene()
        {
        }

        private void SceneWasLoadedEventHandler(Scene scene, LoadSceneMode mode)
        {
            GameApp.Game.Instance.GetManager<ISceneManager>().SceneLoadedEventHandler(scene, mode);
        }
    }
}
