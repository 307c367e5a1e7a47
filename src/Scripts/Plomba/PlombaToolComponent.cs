using GameApp;
using GameCore.Managers;
using GameData;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// пломба: гель на ложке закрывает кариес касаниями, как зонд
/// </summary>
public class PlombaToolComponent : MonoBehaviour
{
    //доступен или нет функционал инструмента
    public bool IsUsable { get; set; }

    //ложка не возвращается на стол, когда ее отпустили
    public bool IsIgnoreEndOfDrag { get; set; }

    //контроллер игрового процесса
    private IGameplayManager _gamePlay;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        PositionHolder.SetPlombaToolStartPosition(gameObject.transform.parent.parent.localPosition);
    }

    //гель коснулся кариеса
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (!IsUsable) return;

        if (_gamePlay.GetCurrentGameState() == GamePhases.GEL && collider.name == "CariesPart3")
        {
            DiseaseReaction(collider.gameObject);

            C_Audio.f_PlayOneShot(21);
        }
    }

    //уменьшает альфу кариеса, как зонд
    private void DiseaseReaction(GameObject disease)
    {
        Color color = disease.GetComponent<SpriteRenderer>().color;

        if (color.a > 0.85f)
        {
            color.a -= 0.15f;
        }
        else if (color.a > 0.6f)
        {
            color.a -= 0.25f;
        }
        else
        {
            color.a -= 0.6f;
        }

        disease.GetComponent<SpriteRenderer>().color = color;

        _gamePlay.UpdatePlayerProgress(TypeOfDisease.CARIES_PART_3);

        if (color.a <= 0)
        {
            IGamepageFunctionality gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(disease.transform.position);

            disease.SetActive(false);
            disease.GetComponent<C_OutSidePart>().f_Hide();
        }
    }
}
