using GameApp;
using GameCore.Managers;
using GameUtilits;
using UnityEngine;

/// <summary>
/// выполняет функционал УФ лампы, сбрасывая проценты альфы
/// </summary>
public class UltravioletComponent : MonoBehaviour
{
    //доступен или нет функционал УФ лампы
    public bool IsUsable { get; set; }

    //контроллер игрового процесса
    private GameCore.Managers.IGameplayManager _gamePlay;

    private float _stopAnimationTimer = 0f;

    //таймаут, регулирующий скорость анимации
    private float _timerValue = 1f;

    //ссылка на систему частиц
    private GameObject _ultravioletEffect;

    //ссылка на коллайдер о который мы трем свою поверхность
    private GameObject _cacheCollision;

    //наличие в триггере
    private bool _isInTrigger = false;


    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        _stopAnimationTimer = _timerValue;
        _ultravioletEffect = gameObject.transform.parent.Find("UltravioletBeen").gameObject;
        _ultravioletEffect.SetActive(false);
        GameData.PositionHolder.SetUltravioletToolStartPosition(this.gameObject.transform.parent.localPosition);
    }


    void Update()
    {    
    }


    /// <summary>
    /// The action runs at the physics rate, so whitening speed does not depend on frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (_isInTrigger)
            MakeToolAction();
    }

    //лампа попала на налёт, запоминаем его
    private void OnTriggerStay2D(Collider2D collider)
    {
        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        // Only the last dirt touched is remembered. Overlapping dirt pieces are handled one at a
        // time.
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GameData.Enumerators.GamePhases.MAKE_TEETH_WHITE && collider.name == "DirtForWhite")
        {
            _isInTrigger = true;
            _cacheCollision = collider.gameObject;
        }
    }

    //условие на пребывание в области действия
    private void OnTriggerExit2D(Collider2D collision)
    {
        // There is no phase or IsUsable check here. Leaving dirt always stops the effect and its
        // sound.
        if (collision.name == "DirtForWhite")
        {
            _isInTrigger = false;
            C_Audio.f_StopPeriod();
        }
    }

    //производит сброс альфы
    void MakeToolAction()
    {
        if (_cacheCollision != null)
        {

            C_Audio.f_PlayPeriod();

            _stopAnimationTimer = _timerValue;
            // Progress is reported on every tick and once more on completion.
            _gamePlay.UpdatePlayerProgress(GameData.Enumerators.TypeOfDisease.WHITING);

                        
            if (AlfaController.AlfaIn(_cacheCollision.GetComponent<SpriteRenderer>(), 0.01f))
            {
                var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
                gamePage.PlayEffect(_cacheCollision.transform.position);
                _cacheCollision.gameObject.SetActive(false);
                _gamePlay.UpdatePlayerProgress(GameData.Enumerators.TypeOfDisease.WHITING);
                _isInTrigger = false;

                _cacheCollision.GetComponent<C_OutSidePart>().f_Hide();
                // Clearing the reference makes later FixedUpdate calls do nothing until new dirt
                // is touched.
                _cacheCollision = null;

                C_Audio.f_StopPeriod();

            }

        }
    }
}
