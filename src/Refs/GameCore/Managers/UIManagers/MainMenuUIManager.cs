/*
 * UI manager for the main menu; its single main-menu page becomes the current page on Init.
 */
using GameApp;
using GameUI;

using static GameData.Enumerators;

using UnityEngine;
using UnityEngine.UI;

namespace GameCore.Managers
{
    public class MainMenuUIManager : BaseUIManager
    {
        override protected void AddPages()
        {
            AddPage<MainMenuPage>();
        }
    }
}
