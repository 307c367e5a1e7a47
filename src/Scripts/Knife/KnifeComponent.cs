using GameApp;
using GameCore.Managers;
using GameData;
using GameUtilits;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// скальпель: надрезает десну касание за касанием
/// </summary>
public class KnifeComponent : MonoBehaviour
{
    //доступен ли скальпель в своей фазе
    public bool IsUsable { get; set; }

    //доля надреза за одно касание
    private const float CUT_STEP = 0.25f;

    private IGameplayManager _gamePlay;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();

        PositionHolder.SetKnifeToolStartPosition(gameObject.transform.localPosition);
    }

    //каждое касание места надреза режет его дальше
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (!IsUsable || _gamePlay.GetCurrentGameState() != GamePhases.SCALPEL || collider.name != "Cut")
            return;

        _gamePlay.UpdatePlayerProgress(TypeOfDisease.CUTTING);

        if (AlfaController.AlfaIn(collider.GetComponent<SpriteRenderer>(), CUT_STEP))
        {
            var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(collider.transform.position);
            collider.gameObject.SetActive(false);

            C_Audio.f_PlayOneShot(36);
        }
    }
}
