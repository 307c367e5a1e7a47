/*
 * On a mouse press over this collider, passes this GameObject to ExecuteButton on the UI page
 * current at Start, cast to IButtonHandler.
 */
using UnityEngine;
using GameApp;
using GameCore.Managers;

public class ButtonClickDownHandlerComponent : MonoBehaviour
{
    private IButtonHandler _buttonHandler;
    
	private void Start ()
	{
	    _buttonHandler = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IButtonHandler;
	}

	private void Update ()
	{
		
	}

    void OnMouseDown()
    {
         _buttonHandler.ExecuteButton(this.gameObject);
    }
}
