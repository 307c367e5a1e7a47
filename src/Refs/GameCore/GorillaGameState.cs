/*
 * Sets up the gorilla game by putting its own progress, UI and gameplay managers into the shared
 * game instance.
 */
using GameCore.Managers;

namespace GameCore
{
    public class GorillaGameState : IAppState
    {
        public void SetState()
        {
            GameApp.Game.Instance.ChangeManager<IPlayerProgressManager>(new GorillaProgressManager());
            GameApp.Game.Instance.ChangeManager<IUIManager>(new GorillaUIManager());
            GameApp.Game.Instance.ChangeManager<IGameplayManager>(new GorillaGameplayManager());
        }
    }
}
