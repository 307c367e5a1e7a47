/*
 * Runs a cotton tampon through two stages during the COTTON phase, switched by _ishealed. While
 * false, resting on "Pus" tints the tampon, fades the pus and accumulates _usage through
 * DiseaseReaction, reporting TAMPON_ACTION progress each step. Crossing a threshold swaps in the
 * used sprite, opens the bin and sets _ishealed. From then on only a "Bin" contact reacts: the
 * tampon claims a free holder point and MoveToBin glides it there.
 */
using GameApp;
using GameCore.Managers;
using GameCore.Model;
using GameData;
using GameUtilits;
using UnityEngine;

public class TamponComponent : MonoBehaviour
{
    // доступен ли тампон для использования
    public bool IsUsable { get; set; }

    // флаг о том что пора менять тампон
    private bool _ishealed = false;

    //контроллер игровго процесса
    private GameCore.Managers.IGameplayManager _gamePlay;
    /// <summary>
    /// Opened with BinControll(true) when the tampon is used up and closed with BinControll(false)
    /// once it lands.
    /// </summary>
    private GameCore.Managers.IGamepageFunctionality _gamepage;

    //уменьшение цвета альфы
    private float _healRate = 0.007f;

    //уровень использования тампона
    private float _usage = 0;

    //класс спрайта
    private SpriteRenderer _selfImage;
    /// <summary>
    /// Child "Used" sprite that replaces _selfImage when the tampon is spent.
    /// </summary>
    private SpriteRenderer _usedImage;

    //позиция мусорки, куда летит тампон
    private Vector3 _binHolderPoint = new Vector3(1f, 0.5f, 0f);

    //смещение масштаба
    private Vector3 _binScaleFactor = new Vector3(0.8f, 0.8f, 1f);

    public Vector2 startPosition;

    //контроллер таймеров
    private ITimerManager _timer;

    void Start()
    {
        _gamePlay = Game.Instance.GetManager<IGameplayManager>();


        _selfImage = GetComponent<SpriteRenderer>();
        _usedImage = transform.Find("Used").GetComponent<SpriteRenderer>();

        _gamepage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;

        PositionHolder.SetTamponToolStartPosition(this.gameObject.transform.localPosition);
        _timer = Game.Instance.GetManager<ITimerManager>();

        startPosition = transform.localPosition;
        // Enabled here, so the tampon responds without outside activation.
        IsUsable = true;
    }


    void Update()
    {        
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        //если этот предмет заблоирован, то функционал не работает
        if (!IsUsable)
            return;

        //если мы наложились на триггер с пусом
        if (collider.name == "Pus" && Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == Enumerators.GamePhases.COTTON && _ishealed == false)
        {
            // Blue drops by 0.005 per stay step, so a blue value of 1 reaches 0 after 200 steps.
            Color temp = _selfImage.color;
            temp.b -= 0.005f;
            _selfImage.color = temp;
            DiseaseReaction(collider.transform);

            C_Audio.f_PlayPeriod();
        }
            //если мы наложились на триггер с мусорной корзиной
            if (collider.name == "Bin" && Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == Enumerators.GamePhases.COTTON && _ishealed == true)
        {
            // The bin must carry BinComponent. The point is marked busy so the next tampon takes
            // another one.
            HolderPoint pointer = collider.GetComponent<BinComponent>().GetFreePoint();
            pointer.IsBusy = true;

            // Disabling the collider, drag and its coroutines stops the player from picking the
            // tampon up again.
            gameObject.transform.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.transform.GetComponent<DragHandler>().isDragActive = false;
            gameObject.transform.GetComponent<DragHandler>().StopMyCoroutins();
            gameObject.transform.GetComponent<DragHandler>().enabled = false;
            // Sorting follows the holder point's layer; for example, LayerNumber 2 gives order
            // -14.
            _usedImage.sortingOrder = -16 + pointer.LayerNumber;
            gameObject.transform.SetParent(pointer.Position, true);

            _timer.AddTimer(MoveToBin, new object[] { pointer.Position }, 0.01f, true);
        }
    }

    //реакция болезни
    private void DiseaseReaction(Transform disease)
    {
        // Each call fades pus alpha and raises _usage by 0.007. The 0.4 threshold is reached on
        // the 58th call, and 1.02 on the 146th.
        Color temp = disease.GetComponent<SpriteRenderer>().color;
        temp.a -= _healRate;
        _usage += _healRate;
        _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.TAMPON_ACTION);

        disease.GetComponent<SpriteRenderer>().color = temp;
        // First stage, when pus point is 0. The pus alpha is reset to 0.7 and IncreaseValue is
        // called on the pus.
        if (_usage >= 0.4f && disease.GetComponent<PusComponent>().point == 0)
        {
            var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(disease.position);

            temp = disease.GetComponent<SpriteRenderer>().color;
            temp.a = 0.7f;
            disease.GetComponent<SpriteRenderer>().color = temp;
            disease.GetComponent<PusComponent>().IncreaseValue();
            _selfImage.enabled = false;
            _usedImage.enabled = true;
            _ishealed = true;

            _gamepage.BinControll(true);
        }
        else
        {
            // && binds tighter than ||, so either a worn tampon on pus point 1 or a fully faded
            // pus finishes it. From 0.7, alpha hits 0 after 100 calls.
            if (_usage >= 1.02f && disease.GetComponent<PusComponent>().point == 1 || temp.a <= 0f)
            {
                var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
                gamePage.PlayEffect(disease.position);

                _selfImage.enabled = false;
                _usedImage.enabled = true;

                _gamepage.BinControll(true);

                // Only an active pus object is hidden and marks the tampon finished.
                if (!disease.gameObject.activeInHierarchy)
                    return;

                _ishealed = true;

                disease.gameObject.SetActive(false);
            }
        }
    }

    //перемещаем тампон в мусорную корзину
    private void MoveToBin(object[] obj)
    {
        // Same glide as the syringe, but the tampon itself moves. On arrival it also disables its
        // collider and reports TAMPON_ACTION progress.
        var binPoint = obj[0] as Transform;

        if (gameObject == null)
        {
            _timer.StopTimer(MoveToBin);
            return;
        }

        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, binPoint.position, Time.deltaTime * 1f);
        gameObject.transform.localScale = Vector3.MoveTowards(gameObject.transform.localScale, _binScaleFactor, Time.deltaTime * 1f);
        gameObject.transform.eulerAngles = Vector3.MoveTowards(gameObject.transform.eulerAngles, Vector3.zero, Time.deltaTime * 20f);

        if (gameObject.transform.position.x < binPoint.position.x + 0.1f
            && gameObject.transform.position.x > binPoint.position.x - 0.1f
            && gameObject.transform.position.y > binPoint.position.y - 0.1f
            && gameObject.transform.position.y < binPoint.position.y + 0.1f)
        {
            _timer.StopTimer(MoveToBin);
            gameObject.transform.localScale = _binScaleFactor;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            _gamePlay.UpdatePlayerProgress(Enumerators.TypeOfDisease.TAMPON_ACTION);
            _gamepage.BinControll(false);
        }
    }
}
