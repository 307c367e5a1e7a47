/*
 * Drives a syringe tool during the INJECTION phase. While it rests on an "InjectTarget" or a live
 * "Target", its medicine gauge shrinks, its plunger rises and each step is reported as SYRINGE
 * progress. Dropping it on a "Bin" glides it into the bin. Start caches transforms found relative
 * to the parent. Trigger entry and exit arm and reset a dwell timer that Update advances, and
 * OnTriggerStay2D acts only once _canBeUsed has been set. RefillSyringe runs a repeating timer
 * that fills the gauge back up and clears isEmpty.
 */
using GameApp;
using GameCore.Managers;
using GameCore.Model;
using GameData;
using GameUtilits;
using UnityEngine;

/// <summary>
/// Использование шприца
/// </summary>
public class SyringeComponent : MonoBehaviour
{
    /// <summary>
    /// Checked first in both the stay handler and the exit handler. Exit clears the sound countdown
    /// before this check, so only the dwell reset is skipped while it is false.
    /// </summary>
    public bool IsUsable { get; set; }

    //показатели наполнения шприца
    public bool isEmpty;

    //количество вылеченных целей
    private int _healedTargetCount;

    //контроллер игрового процесса
    private GameCore.Managers.IGameplayManager _gamePlay;
    /// <summary>
    /// Cached once in Start and used when the syringe lands in the bin. The stay handler looks the
    /// page up again each time it plays an effect.
    /// </summary>
    private GameCore.Managers.IGamepageFunctionality _gamepage;


    //шаг высоты медикамента
    private const float _medicineHealStep = 0.05f;

    //шаг поршня
    private const float _stylusHealStep = 0.055f;

    //аниматор
    private Animator _anim;

    //ссылка на трансформ медикамента
    private Transform _medicine;

    //ссылка на трансформ поршня
    private Transform _stylus;

    //родительский трансформ
    private Transform _parent;

    //контроллер таймеров
    private ITimerManager _timer;

    //таймаут лечения
    private float _currentTime;

    //флаг на лечение
    private bool _canBeUsed;

    //флаг на ожидание срабатывания лечения на цели
    private bool _isTargeted;

    //компонент перетаскивания шприца
    private SyringeDragComponent _drag;

    //позиция мусорки
    private Vector3 _binHolderPoint = new Vector3(1f, 0.5f, 0f);

    //масштаб в мусорке
    private Vector3 _binScaleFactor = new Vector3(0.8f, 0.8f, 1f);

    //время до срабатывания лечения
    private float _targetTime = 0.5f;

    /// <summary>
    /// Sound countdown in seconds, with -1 meaning disarmed. Entering "Target" sets it to 0.08.
    /// Stay frames on a live target or the bin subtract deltaTime, play one-shot 24 when it reaches
    /// zero, and set it back to -1.
    /// </summary>
    private float m_isSpriczSound = -1f;

    /// <summary>
    /// Medicine, Stylus, the animator and the drag component are all looked up on the parent. The
    /// parent must have children named "Medicine" and "Stylus", or the stay handler throws on first
    /// use.
    /// </summary>
    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();

        // The bin branch later overwrites this recorded start position with Vector3.zero.
        PositionHolder.SetSyringeToolStartPosition(gameObject.transform.parent.localPosition);

        _medicine = transform.parent.Find("Medicine");
        _stylus = transform.parent.Find("Stylus");

        _gamepage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;

        _anim = transform.parent.GetComponent<Animator>();

        _timer = Game.Instance.GetManager<ITimerManager>();

        _parent = transform.parent;

        _drag = gameObject.transform.parent.GetComponent<SyringeDragComponent>();
    }


    /// <summary>
    /// Dwell timer. After 0.5 s of continuous targeting (about 30 frames at 60 fps), _canBeUsed
    /// stays true until an exit or an emptying resets it.
    /// </summary>
    void Update()
    {
        if (_isTargeted)
        {
            _currentTime += Time.deltaTime;

            if (_currentTime >= _targetTime)
                _canBeUsed = true;
        }
    }

    /// <summary>
    /// This handler only arms the sound and does not check IsUsable or the game phase.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.name == "Target")
        {
            m_isSpriczSound = 0.08f;
        }
    }

    //если отводим шприц, то устанавливаем все по нулям
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.name == "Target")
        {
            m_isSpriczSound = -1f;
        }

        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        // Leaving any collider, not only a target, restarts the 0.5 s wait.
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == Enumerators.GamePhases.INJECTION)
        {
            _canBeUsed = false;
            _isTargeted = false;
            _currentTime = 0f;
        }
    }

    //ищем триггеры, с которыми соприкасаемся
    private void OnTriggerStay2D(Collider2D collider)
    {
        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        //инъекции
        if (Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == Enumerators.GamePhases.INJECTION)
        {
            //если соприкосание с целью
            if (collider.name == "InjectTarget")
            {
                // An empty syringe never sets _isTargeted, so the dwell timer does not start.
                if (isEmpty)
                    return;

                //если это так, то включам флаги состояния
                _isTargeted = true;

                //если таймер истек, то срабатывает лечение
                if (_canBeUsed)
                {
                    // Runs on every physics step once the dwell has passed. The gauge shrinks by
                    // 0.05 per step and the plunger rises by 0.055 until its y reaches -1.1. From
                    // a full scale of 1, about 18 steps reach the 0.1 threshold.
                    _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.SYRINGE);
                    _medicine.localScale = new Vector3(_medicine.localScale.x, _medicine.localScale.y - _medicineHealStep, 0f);
                    if(_stylus.localPosition.y < -1.1f)
						_stylus.localPosition = new Vector3(_stylus.localPosition.x, _stylus.localPosition.y + _stylusHealStep, 0f);
					// At or below 0.1 the gauge is clamped to 0, the effect plays and progress is
					// reported once more. isEmpty then makes later stays return early.
					if(_medicine.localScale.y <= 0.1f)
					{
						_medicine.localScale = new Vector3(_medicine.localScale.x, 0f, 0f);
						var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
						gamePage.PlayEffect(collider.transform.position);
						_canBeUsed = false;
						_isTargeted = false;
						_currentTime = 0f;
						isEmpty = true;
						_gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.SYRINGE);

					}
                }

                // Returning here keeps inject-target contact out of the Target and Bin checks.
                return;
            }

            //если соприкосание с раной
            if (collider.name == "Target")
            {


                // Brings isEmpty in line with a gauge that has already been drained to 0.
                if (_medicine.localScale.y <= 0f)
                {
                    isEmpty = true;
                    _medicine.localScale = new Vector3(_medicine.localScale.x, 0f, 0f);
                }

                // A collider named "Target" must carry TargetHP.
                var targetHP = collider.GetComponent<TargetHP>();


                if (targetHP.GetHP() > 0)
                {
                    if (isEmpty)
                        return;

                    //если это так, то включам флаги состояния
                    _isTargeted = true;

                    //если таймер истек, то срабатывает лечение
                    if (_canBeUsed)
                    {
                        // Each step after the dwell deals 25 damage, so a fresh 400 HP target
                        // reaches 0 after 16 steps. The gauge loses 0.06 per hit while it is at or
                        // above 0.1 and is clamped to 0 below that.
                        collider.GetComponent<TargetHP>().DecreaseHP(25);
                        _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.SYRINGE);

                        if (_medicine.localScale.y >= 0.1f)
                        {
                            _medicine.localScale = new Vector3(_medicine.localScale.x, _medicine.localScale.y - _medicineHealStep - 0.01f, 0f);
                        }
                        else
                        {
                            _medicine.localScale = new Vector3(_medicine.localScale.x, 0f, 0f);
                        }

                        // The plunger rises 0.065 per hit, stopping once its y reaches -1.1.
                        if (_stylus.localPosition.y < -1.1f)
                            _stylus.localPosition = new Vector3(_stylus.localPosition.x, _stylus.localPosition.y + _stylusHealStep + 0.01f, 0f);
                    }

                    // Counts down even before the dwell has passed, so the sound plays about 0.08
                    // s after touching a live target.
                    if (m_isSpriczSound > 0f)
                    {
                        m_isSpriczSound -= Time.deltaTime;
                        if (m_isSpriczSound <= 0f)
                        {
                            C_Audio.f_PlayOneShot(24);
                            m_isSpriczSound = -1f;
                        }
                    }
                }
                else
                {
                    // The target's HP is spent. The syringe is marked empty whatever medicine is
                    // left, and deactivating the target stops further contact with it.
                    var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
                    gamePage.PlayEffect(collider.transform.position);

                    _canBeUsed = false;
                    m_isSpriczSound = -1f;
                    _isTargeted = false;
                    isEmpty = true;
                    _currentTime = 0f;
                    targetHP.gameObject.SetActive(false);
                    _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.SYRINGE);

                    _healedTargetCount++;
                }
            }

            // Dropping on the bin does not depend on isEmpty. The parent's collider and drag
            // handler are disabled, and the parent is reparented under "HolderPoint" keeping its
            // world pose. A repeating 0.01 s timer then moves it in.
            if (collider.name == "Bin")
            {
                Transform pointer = collider.transform.Find("HolderPoint");
                _parent.GetComponent<BoxCollider2D>().enabled = false;
                _parent.GetComponent<DragHandler>().isDragActive = false;
                _parent.GetComponent<DragHandler>().enabled = false;

                _parent.SetParent(pointer, true);
                PositionHolder.SetSyringeToolStartPosition(Vector3.zero);
                _timer.AddTimer(MoveToBin, new object[] { pointer }, 0.01f, true);
                if (m_isSpriczSound > 0f)
                {
                    m_isSpriczSound -= Time.deltaTime;
                    if (m_isSpriczSound <= 0f)
                    {
                        C_Audio.f_PlayOneShot(24);
                        m_isSpriczSound = -1f;
                    }
                }

            }
        }
    }

    //перемещаем шприц в мусорный лоток
    private void MoveToBin(object[] obj)
    {
        // Each tick moves the parent toward the bin point at 1 unit/s. It also scales toward 0.8
        // and turns its Euler angles toward zero at 20 degrees/s.
        var binPoint = obj[0] as Transform;
        // Stops the repeating timer once this object no longer exists.
        if (gameObject == null)
        {
            _timer.StopTimer(MoveToBin);
            return;
        }

        _parent.position = Vector3.MoveTowards(_parent.position, binPoint.position, Time.deltaTime * 1f);
        _parent.localScale = Vector3.MoveTowards(_parent.localScale, _binScaleFactor, Time.deltaTime * 1f);
        _parent.eulerAngles = Vector3.MoveTowards(_parent.eulerAngles, Vector3.zero, Time.deltaTime * 20f);

        // Arrival is a 0.2-unit square around the point on x and y, with z ignored. Position is
        // not snapped, only scale.
        if (_parent.position.x < binPoint.position.x + 0.1f
            && _parent.position.x > binPoint.position.x - 0.1f
            && _parent.position.y > binPoint.position.y - 0.1f
            && _parent.position.y < binPoint.position.y + 0.1f)
        {
            _timer.StopTimer(MoveToBin);
            _parent.localScale = _binScaleFactor;
            _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.SYRINGE);
            _gamepage.BinControll(false);
        }
    }

    #region Repeat Mechanic

    //функция вызывается для перезарядки
    public void RefillSyringe()
    {
        // Stopping first keeps repeated calls from running two refill timers at once.
        _timer.StopTimer(RefillTimer);
        _timer.AddTimer(RefillTimer, null, 0.01f, true);
    }

    //перезарядка шприца
    private void RefillTimer(object obj)
    {
        // Each tick grows the gauge by 0.04 and forces x to 1, so an empty gauge is full after 25
        // ticks. The plunger moves down by 0.045 until its y is no longer above -2.5.
        _medicine.localScale = new Vector3(1f, _medicine.localScale.y + _medicineHealStep - 0.01f, 0f);

        if (_stylus.localPosition.y > -2.5f)
            _stylus.localPosition = new Vector3(_stylus.localPosition.x, _stylus.localPosition.y - _stylusHealStep + 0.01f, 0f);

        // A full gauge is snapped to Vector3.one, the syringe is marked usable again and the timer
        // stops.
        if (_medicine.localScale.y >= 1f)
        {
            isEmpty = false;
            _medicine.localScale = Vector3.one;
            _timer.StopTimer(RefillTimer);
        }
    }
    #endregion
}
