/*
 * Sets up the lion game by putting its own progress, UI and gameplay managers into the shared game
 * instance.
 */
using GameCore.Managers;

namespace GameCore
{
    public class LionGameState : IAppState
    {
        public void SetState()
        {
            GameApp.Game.Instance.ChangeManager<IPlayerProgressManager>(new LionProgressManager());
            GameApp.Game.Instance.ChangeManager<IUIManager>(new LionUIManager());
            GameApp.Game.Instance.ChangeManager<IGameplayManager>(new LionGameplayManager());
        }
    }
}
