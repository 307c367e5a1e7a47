/*
 * Sets up the crocodile game by putting its own progress, UI and gameplay managers into the shared
 * game instance.
 */
using GameCore.Managers;

namespace GameCore
{
    public class CrocodileGameState : IAppState
    {
        public void SetState()
        {
            GameApp.Game.Instance.ChangeManager<IPlayerProgressManager>(new CrocodileProgressManager());
            GameApp.Game.Instance.ChangeManager<IUIManager>(new CrocodileUIManager());
            GameApp.Game.Instance.ChangeManager<IGameplayManager>(new CrocodileGameplayManager());
        }
    }
}
