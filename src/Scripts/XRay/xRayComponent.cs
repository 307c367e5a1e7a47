using GameApp;
using GameCore.Managers;
using UnityEngine;

/// <summary>
/// Enters it into the button handler only on the first click during the RENTGEN phase.
/// </summary>
public class xRayComponent : MonoBehaviour
{

    // обработчик кнопок текущей страницы
    private GameCore.Managers.IButtonHandler _buttonHandler;

    private bool _isClicked;

    void Start()
    {
        // The current page must implement IButtonHandler; otherwise the cast yields null.
        _buttonHandler = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IButtonHandler;
        _isClicked = false;
    }

    void Update()
    {

    }

    //активирование аппарата
    private void OnMouseDown()
    {
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GameData.Enumerators.GamePhases.RENTGEN && !_isClicked)
        {
            _buttonHandler.ExecuteButton(gameObject, null);
            _isClicked = true;
        }
    }
}
