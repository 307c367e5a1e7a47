using GameApp;
using GameCore.Managers;
using GameUtilits;
using UnityEngine;
using static GameData.Enumerators;

/// <summary>
/// инструмент, который трет налёт в своей фазе, как УФ лампа: шаг за шагом сбрасывает альфу
/// </summary>
public abstract class RubbingToolComponent : MonoBehaviour
{
    //доступен или нет функционал инструмента
    public bool IsUsable { get; set; }

    //контроллер игрового процесса
    protected IGameplayManager _gamePlay;

    //ссылка на коллайдер о который мы трем свою поверхность
    private GameObject _cacheCollision;

    //наличие в триггере
    private bool _isInTrigger = false;

    protected abstract GamePhases Phase { get; }
    protected abstract string TargetName { get; }
    protected abstract TypeOfDisease Disease { get; }

    // можно ли тереть сейчас
    protected virtual bool CanRub
    {
        get { return true; }
    }

    // сколько альфы снимает один шаг
    protected virtual float Rate
    {
        get { return 0.01f; }
    }

    protected virtual void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
    }

    void FixedUpdate()
    {
        if (_isInTrigger && CanRub)
            MakeToolAction();
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!IsUsable)
            return;

        if (_gamePlay.GetCurrentGameState() == Phase && collider.name == TargetName)
        {
            _isInTrigger = true;
            _cacheCollision = collider.gameObject;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == TargetName)
        {
            _isInTrigger = false;
            C_Audio.f_StopPeriod();
        }
    }

    //производит сброс альфы
    void MakeToolAction()
    {
        if (_cacheCollision == null)
            return;

        C_Audio.f_PlayPeriod();
        _gamePlay.UpdatePlayerProgress(Disease);

        if (AlfaController.AlfaIn(_cacheCollision.GetComponent<SpriteRenderer>(), Rate))
        {
            var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(_cacheCollision.transform.position);
            _cacheCollision.SetActive(false);
            _gamePlay.UpdatePlayerProgress(Disease);
            _isInTrigger = false;

            var outSide = _cacheCollision.GetComponent<C_OutSidePart>();
            if (outSide != null)
                outSide.f_Hide();
            _cacheCollision = null;

            C_Audio.f_StopPeriod();
        }
    }
}
