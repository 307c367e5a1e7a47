using GameApp;
using GameCore;
using GameCore.Managers;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// брекеты: ставят брекет на каждый зубик, над которым их проносят, и тянут проволоку к соседям
/// </summary>
public class BrecketComponent : MonoBehaviour
{
    //доступны ли брекеты в своей фазе
    public bool IsUsable { get; set; }

    //брекеты в руке
    public bool isInHand;

    //позиция, на которой лежат брекеты
    public Vector3 startPosition;

    //контроллер игрового процесса
    private IGameplayManager _gamePlay;

    //проволока между зубиками
    private BrecketsController _brecketsController;

    private const string BRECKET = "Brecket";

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        _brecketsController = new BrecketsController();
        startPosition = transform.localPosition;
    }

    //ставим брекет на зубик, над которым они в руке
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!IsUsable || !isInHand || _gamePlay.GetCurrentGameState() != GamePhases.BRECKETS_SET)
            return;

        ToothTypeComponent tooth = collider.GetComponent<ToothTypeComponent>();
        if (tooth == null)
            return;

        collider.enabled = false;
        collider.transform.Find(BRECKET).gameObject.SetActive(true);
        C_Audio.f_PlayOneShot(42);

        _brecketsController.UpdateTeethStatus(tooth.numberOfTooth, tooth.isTop);
        _gamePlay.UpdatePlayerProgress(TypeOfDisease.BRECKETS);
    }
}
