/*
 * Main menu page: Init finds the MainMenu object, Show and Hide toggle it, and a button routed
 * here starts loading the choose-level scene.
 */
using GameApp;
using GameCore.Managers;
using UnityEngine;
using static GameData.Enumerators;

namespace GameUI
{
    //
    // MainMenuPage
    //
    // Page of the main menu scene: its button starts the game
    //
    public class MainMenuPage : IUIElement, IButtonHandler
    {
        private GameObject _selfPage;

        public void Init()
        {
            _selfPage = GameObject.Find("MainMenu");
        }

        public void Show()
        {
            _selfPage.SetActive(true);
        }

        public void Hide()
        {
            _selfPage.SetActive(false);
        }

        public void Update()
        {
        }

        public void ExecuteButton(GameObject button, object data = null)
        {
            // The button is not checked, so every button on this page starts the same load.
            Game.Instance.GetManager<ISceneManager>().StartLoadingNewScene(GameScene._1_CHOOSE_LEVEL);
        }
    }
}
