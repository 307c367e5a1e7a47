/*
 * Switches the game's UI manager to the level-selection UI when this state is set.
 */
using GameCore.Managers;

namespace GameCore
{
    public class ChooseGameState : IAppState
    {
        public void SetState()
        {
            GameApp.Game.Instance.ChangeManager<IUIManager>(new ChooseLevelUIManager());
        }
    }
}
