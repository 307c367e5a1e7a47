/*
 * Lifecycle of a page: Init finds its objects, then Show, per-frame Update and Hide.
 */
namespace GameUI
{
    public interface IUIElement
    {
        void Init();
        void Show();
        void Hide();
        void Update();
    }
}
