/*
 * UI manager for the crocodile scene; its single gameplay page becomes the current page on Init.
 */
using GameApp;
using GameUI;

using static GameData.Enumerators;

using UnityEngine;
using UnityEngine.UI;

namespace GameCore.Managers
{
    public class CrocodileUIManager : BaseUIManager
    {
        override protected void AddPages()
        {
            AddPage<CrocodileGamepage>();
        }
    }
}
