/*
 * Snaps a dropper onto a "WaterPoint" trigger it touches, shows its water effect and reports
 * WATER_TOOL progress.
 */
using GameApp;
using GameCore.Managers;
using UnityEngine;

/// <summary>
/// Класс пипетки закрепляет инструментарий на заданной позиции,
/// активирует эффект пипетки
/// </summary>
public class WaterToolComponent : MonoBehaviour
{
    // контроллер игрового процесса
    private GameCore.Managers.IGameplayManager _gamePlay;

    // эффект пипетки
    private GameObject _waterEffect;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        // The start position is taken from the parent, while the effect is this object's own
        // child.
        GameData.PositionHolder.SetWaterToolStartPosition(gameObject.transform.parent.transform.localPosition);
        _waterEffect = gameObject.transform.Find("WaterEffect").gameObject;
        _waterEffect.SetActive(false);
    }


    void Update()
    {

    }

    //активирует эффект пипетки		
    private void OnTriggerEnter2D(Collider2D collider)
    {

        if (collider.name == COLLISION_TRIGGER_NAME)
        {
            // Reparenting with worldPositionStays false and then zeroing localPosition centres the
            // tool on the point.
            gameObject.transform.SetParent(collider.gameObject.transform, false);
            gameObject.transform.localPosition = Vector3.zero;
            // Disabling the box collider stops further trigger contacts, so progress is reported
            // once.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<WaterToolComponent>().enabled = false;
            _waterEffect.SetActive(true);
            _waterEffect.GetComponent<SpriteRenderer>().sortingOrder = -23;
            _gamePlay.UpdatePlayerProgress(GameData.Enumerators.TypeOfDisease.WATER_TOOL);

        }
    }

    private static string COLLISION_TRIGGER_NAME = "WaterPoint";

}
