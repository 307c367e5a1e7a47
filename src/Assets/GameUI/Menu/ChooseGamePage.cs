/*
 * Level choice page. Init finds the ChooseLevel object and the C_AnimalSelected on its Animals
 * child, and Show activates the page and lets that component show the animals. A tapped animal
 * plays sound 0, is recorded with the player manager, and picks the patient scene that the scene
 * manager starts loading.
 */
using GameApp;
using GameCore.Managers;
using UnityEngine;
using static GameData.Enumerators;

namespace GameUI
{
    //
    // ChooseGamePage
    //
    // Page of the choose level scene: two patients wait, a tap on one starts its treatment
    //
    public class ChooseGamePage : IUIElement, IChooseGamePage
    {
        private GameObject _selfPage;
        private C_AnimalSelected _animalSelected;

        public void Init()
        {
            _selfPage = GameObject.Find("ChooseLevel");
            // Needs a child named Animals; if it is missing, Find returns null and GetComponent
            // throws.
            _animalSelected = _selfPage.transform.Find("Animals").GetComponent<C_AnimalSelected>();
        }

        public void Show()
        {
            _selfPage.SetActive(true);
            _animalSelected.f_Show();
        }

        public void Hide()
        {
            _selfPage.SetActive(false);
        }

        public void Update()
        {
        }

        public void ButtonClickHandler(AnimalTypes type, GameObject button)
        {
            C_Audio.f_PlayOneShot(0);

            Game.Instance.GetManager<IPlayerManager>().ChooseAnimal(type);
            Game.Instance.GetManager<ISceneManager>().StartLoadingNewScene(GetAnimalScene(type));
        }

        private GameScene GetAnimalScene(AnimalTypes type)
        {
            switch (type)
            {
                case AnimalTypes.LION:
                    return GameScene.LION_SCENE;
                case AnimalTypes.GIPPO:
                    return GameScene.HIPPO_SCENE;
                case AnimalTypes.GORILLA:
                    return GameScene.GORILLA_SCENE;
                default:
                    // Any type not listed, the crocodile included, falls to the crocodile scene;
                    // note that GIPPO maps to HIPPO_SCENE.
                    return GameScene.CROCODILE_SCENE;
            }
        }
    }
}
