/*
 * Game inits each manager once and ticks those that are IUpdateable.
 */
namespace GameCore.Managers
{
    public interface IManager
    {
        bool IsInited { get; set; }

        void Init();
        void Deactivate();
    }

    public interface IUpdateable
    {
        void Update();
    }
}
