/*
 * Cream tube that covers cracks. While it is usable and the phase is COVERING_CREAM, entering a
 * collider named Crack plays the page effect and sound 28, hides the crack and reports
 * CRACK_CREAMING. Start caches the gameplay manager and records the tube's own local position.
 */
using GameApp;
using GameCore.Managers;
using GameData;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// тюбик с кремом: замазывает трещины на зубах
/// </summary>
public class CreamTubeComponent : MonoBehaviour
{
    //доступен ли тюбик в своей фазе
    public bool IsUsable { get; set; }

    private IGameplayManager _gamePlay;

    private const string CRACK = "Crack";

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();

        PositionHolder.SetCreamTubeToolStartPosition(gameObject.transform.localPosition);
    }

    //тюбик коснулся трещины: она замазана
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (!IsUsable || _gamePlay.GetCurrentGameState() != GamePhases.COVERING_CREAM || collider.name != CRACK)
            return;

        var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
        gamePage.PlayEffect(collider.transform.position);
        C_Audio.f_PlayOneShot(28);

        // A deactivated crack no longer triggers, so each crack counts once.
        collider.gameObject.SetActive(false);
        _gamePlay.UpdatePlayerProgress(TypeOfDisease.CRACK_CREAMING);
    }
}
