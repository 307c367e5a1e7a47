/*
 * A state the application enters; Game.SetState calls SetState on it.
 */
namespace GameCore
{
    public interface IAppState
    {
        void SetState();
    }
}
