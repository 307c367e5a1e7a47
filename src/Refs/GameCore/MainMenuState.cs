/*
 * Switches the game's UI manager to the main-menu UI when this state is set.
 */
using GameCore.Managers;

namespace GameCore
{
    public class MainMenuState : IAppState
    {
        public void SetState()
        {
            GameApp.Game.Instance.ChangeManager<IUIManager>(new MainMenuUIManager());
        }
    }
}
