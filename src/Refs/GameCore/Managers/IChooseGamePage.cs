/*
 * Called with the animal type when an animal is tapped on the level choice page.
 */
using UnityEngine;

namespace GameCore.Managers
{
    public interface IChooseGamePage
    {
        void ButtonClickHandler(GameData.Enumerators.AnimalTypes type, GameObject button);
    }
}
