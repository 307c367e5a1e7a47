/*
 * Sets up the hippo game by putting the Gippo progress, UI and gameplay managers into the shared
 * game instance.
 */
using GameCore.Managers;

namespace GameCore
{
    public class GippoGameState : IAppState
    {
        public void SetState()
        {
            GameApp.Game.Instance.ChangeManager<IPlayerProgressManager>(new GippoProgressManager());
            GameApp.Game.Instance.ChangeManager<IUIManager>(new GippoUIManager());
            GameApp.Game.Instance.ChangeManager<IGameplayManager>(new GippoGameplayManager());
        }
    }
}
