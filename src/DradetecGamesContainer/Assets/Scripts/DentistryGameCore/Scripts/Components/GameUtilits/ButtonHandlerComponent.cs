/*
 * When a click is pressed and released on this collider, passes this GameObject to ExecuteButton
 * on the page current at Start, cast to IButtonHandler.
 */
using UnityEngine;
using GameApp;
using GameCore.Managers;

public class ButtonHandlerComponent : MonoBehaviour {

    private IButtonHandler _buttonHandler;
    
	private void Start ()
	{
	    _buttonHandler = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IButtonHandler;
	}

	private void Update ()
	{
		
	}

    void OnMouseUpAsButton()
    {
        _buttonHandler.ExecuteButton(this.gameObject);
    }
}
