using GameApp;
using GameCore.Managers;
using GameData;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// воздух: закрепляется на точке во рту, если его отпустили над ней
/// </summary>
public class AirToolComponent : MonoBehaviour
{
    //доступен или нет функционал инструмента
    public bool IsUsable { get; set; }

    //точка, над которой сейчас инструмент
    public Collider2D colliderCache;

    //контроллер игрового процесса
    private IGameplayManager _gamePlay;

    private const string AIR_POINT = "AirPoint";

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        PositionHolder.SetAirToolStartPosition(gameObject.transform.parent.localPosition);
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!IsUsable)
            return;

        if (_gamePlay.GetCurrentGameState() == GamePhases.AIR && collider.name == AIR_POINT)
        {
            colliderCache = collider;
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.name == AIR_POINT)
        {
            colliderCache = null;
        }
    }

    //закрепляет инструмент на точке
    public void ToolActivation()
    {
        gameObject.transform.SetParent(colliderCache.transform, false);
        gameObject.transform.localPosition = Vector3.zero;

        _gamePlay.UpdatePlayerProgress(TypeOfDisease.AIR_TOOL);
    }
}
