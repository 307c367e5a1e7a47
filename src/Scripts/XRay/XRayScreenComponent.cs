using UnityEngine;
using GameApp;
using GameCore.Managers;

/// <summary>
/// Использование экрана рентгена
/// </summary>
public class XRayScreenComponent : MonoBehaviour
{

    /// <summary>
    /// One-shot flag. Once a scan starts it is never cleared, so each screen scans only once.
    /// </summary>
    private bool _isUsed;

    // контроллер игровго процесса
    private GameCore.Managers.IGameplayManager _gamePlay;

    //ссылка на аниматор
    Animator anim;

    //таймаут лечения
    private float _currentTime = 0f;

    //флаг на лечение
    private bool _canBeUsed = false;

    //флаг на ожидание срабатывания лечения на цели
    private bool _isTargeted = false;

    //таймаут до момента срабатывания
    private float _targetTime = 0.5f;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();
        _isUsed = false;
        GameData.PositionHolder.SetXRayScreenToolStartPosition(gameObject.transform.parent.localPosition);
        anim = transform.parent.GetComponent<Animator>();
    }


    void Update()
    {
        //если в триггере, то начинаем отсчет срабатывания лечения
        if (_isTargeted)
        {
            _currentTime += Time.deltaTime;

            if (_currentTime >= _targetTime)
                _canBeUsed = true;
        }
    }

    //если покидает область, сбрасываем все значения
    private void OnTriggerExit2D(Collider2D collider)
    {
        // Reset only in the RENTGEN phase.
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GameData.Enumerators.GamePhases.RENTGEN)
        {
            _canBeUsed = false;
            _isTargeted = false;
            _currentTime = 0f;
        }
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        // Neither collider name nor phase is checked. Any stay fires once the 0.5 s dwell has
        // passed.
        if (_canBeUsed && !_isUsed)
        {
            transform.parent.GetComponent<DragHandler>().isDragActive = false;
            anim.SetTrigger("PlayAnim");

            // Progress is reported by a single, non-repeating timer 2 s after the animation
            // starts.
            Game.Instance.GetManager<ITimerManager>().AddTimer(ScaningFinished, new object[] { collider.transform }, 2f, false);

            _isUsed = true;
        }
    }

    //срабатывает обработчик при попадании в область триггера
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GameData.Enumerators.GamePhases.RENTGEN && !_isUsed)
        {
            _isTargeted = true;
            // Sound 34 plays on every enter until the scan has started.
            C_Audio.f_PlayOneShot(34);
        }
    }

    //конец сканирования
    private void ScaningFinished(object[] obj)
    {
        _gamePlay.UpdatePlayerProgress(GameData.Enumerators.TypeOfDisease.PHLUS_SCAN);
    }
}
