/*
 * UI manager whose only page is the lion gameplay page, which becomes current on Init.
 */
using GameApp;
using GameUI;

using static GameData.Enumerators;

using UnityEngine;
using UnityEngine.UI;

namespace GameCore.Managers
{
	public class LionUIManager : BaseUIManager
	{
		override protected void AddPages()
		{
			AddPage<LionGamepage>();
		}
	}
}
