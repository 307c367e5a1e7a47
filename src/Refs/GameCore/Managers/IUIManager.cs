/*
 * Contract for a manager that keeps one current page and shows or hides popups by page type.
 */
using GameUI;

namespace GameCore.Managers 
{
    public interface IUIManager : IManager, IUpdateable
    {     
        IUIElement GetCurrentPage();
       
        void ShowPage<T>();
        void ShowPopup<T>();
        void HidePopup<T>();
    }
}
