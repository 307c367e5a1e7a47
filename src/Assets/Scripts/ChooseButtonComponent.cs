/*
 * Acts as an animal-choice button. A click released over its collider reports its type and object
 * to the current choose page and marks that type's index as selected. f_Show and f_Hide toggle its
 * visibility.
 */
using static GameData.Enumerators;
using UnityEngine;
using GameCore.Managers;

public class ChooseButtonComponent : MonoBehaviour
{
    public AnimalTypes type;

    [SerializeField]
    C_AnimalSelected mc_animalsSelected;

    private IChooseGamePage _page;

    // Use this for initialization
	void Start () {
        _page = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IChooseGamePage;
	}
	
    void OnMouseUpAsButton(){
        _page.ButtonClickHandler(type,gameObject);
        mc_animalsSelected.f_SetIndexActive((int)type);
    }
    public void f_Show()
    {
        gameObject.SetActive(true);
        GetComponent<Animator>().enabled = true;
    }
    public void f_Hide()
    {
        gameObject.SetActive(false);
    }
}
