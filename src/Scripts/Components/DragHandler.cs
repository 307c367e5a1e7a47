/*
 * Base pointer handler for draggable tools. Pressing or starting a drag calls the StartDrugAction
 * hook and starts the MoveToPoint coroutine, which eases the object toward the pointer; each drag
 * event retargets it. Release calls EndDrugAction and, for most object names, starts
 * MoveToStartPosition to slide the object home, which then reports a finished phase to the
 * gameplay page. Subclasses override the hooks, while this class also sets rotation and scale by
 * gameObject.name. _canDrag is false during a return, so input is ignored until it ends.
 */
using GameApp;
using GameCore.Managers;
using GameData;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Only _screenPoint.z is reused, as the depth for turning the pointer into a world point.
    /// _offset is reset to zero before each use.
    /// </summary>
    protected Vector3 _screenPoint, _offset;
    /// <summary>
    /// The value is null if the current page does not implement IGamepageFunctionality; the
    /// SetPupilsTarget and PhaseEnded calls then throw.
    /// </summary>
    protected IGamepageFunctionality _gameplay;
    protected int _baseLayer;
    /// <summary>
    /// The return speed is multiplied by 5.5, which gives 27.5 local units per second.
    /// </summary>
    private float _backSpeedMotion = 5f;
    /// <summary>
    /// Lerp rate: each frame covers deltaTime*15 of the remaining distance, which at 60 fps is a
    /// quarter.
    /// </summary>
    private float _speed = 15f;
    protected Coroutine _coroutine, _moveCoroutine;
    protected SpriteRenderer _sprite;
    /// <summary>
    /// When false, OnDrag neither moves the object nor calls DrugingAction; the begin and end
    /// handlers still run.
    /// </summary>
    public bool isDragActive = true;
    /// <summary>
    /// Cleared on each frame of an unfinished return trip and set again on arrival; it blocks all
    /// three drag handlers.
    /// </summary>
    private bool _canDrag = true;
    protected ITimerManager _timer;

    protected Vector3 _angelForToolInUse = new Vector3(0, 0, 20f);
    protected Vector3 _startPositionAngle = new Vector3(0, 0, 0);
    private string TOOTHBRUSH_POINT = "ToothbrashPointer";
    /// <summary>
    /// Order used by the base StartDrugAction.
    /// </summary>
    protected int _drugLayer = -10;

    private void Start()
    {
        // Fetched before Init so that overrides can use _gameplay and _timer.
        _gameplay = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
        _timer = GameApp.Game.Instance.GetManager<ITimerManager>();

        Init();
    }

    /// <summary>
    /// Slides the object in local space back to startPosition, then reports the phase tied to its
    /// name.
    /// </summary>
    protected IEnumerator MoveToStartPosition(Vector3 startPosition)
    {
        // Only x and y are compared, with a tolerance of 0.001; z is ignored.
        while (startPosition.x > gameObject.transform.localPosition.x + 0.001f ||
            startPosition.x < gameObject.transform.localPosition.x - 0.001f ||
            startPosition.y > gameObject.transform.localPosition.y + 0.001f ||
            startPosition.y < gameObject.transform.localPosition.y - 0.001f)
        {
            _canDrag = false;
            // Going through Vector2 drops z to 0 during the trip. At 60 fps, each step is 27.5/60,
            // about 0.46 units.
            gameObject.transform.localPosition = Vector2.MoveTowards(gameObject.transform.localPosition, startPosition,
                _backSpeedMotion * Time.deltaTime * 5.5f);
            yield return new WaitForEndOfFrame();
        }

        // Snaps exactly onto startPosition, z included, before dragging is re-enabled.
        gameObject.transform.localPosition = startPosition;
        _canDrag = true;
        C_Audio.f_PlayOneShot(10);
        // Names not listed report no phase. StoneTool reports phase 2 in the gorilla scene and
        // phase 1 in any other scene.
        switch (gameObject.name)
        {
            case "Zond":
            case "Toothbrush_Lion":
            case "Toothbrush_Gippo":
            case "Toothbrush_Gorilla":
                _gameplay.PhaseEnded(1);
                break;
            case "StoneTool":
                if (GameApp.Game.Instance.GetManager<ISceneManager>().GetCurrentScene() == GameData.Enumerators.GameScene.GORILLA_SCENE)
                    _gameplay.PhaseEnded(2);

                else
                    _gameplay.PhaseEnded(1);
                break;
            case "DentClip":
                _gameplay.PhaseEnded(2);
                break;
            case "LaserTool":
                _gameplay.PhaseEnded(3);
                break;
            case "PolishingMachine":
            case "Knife":
                _gameplay.PhaseEnded(4);
                break;
            case "Spray":
                _gameplay.PhaseEnded(5);
                break;
        }
    }

    /// <summary>
    /// Also called from OnPointerDown with null event data, which this method never reads.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!_canDrag) return;

        // The hook runs before the name switch below, so for a matching name the switch's rotation
        // and scale replace any that an override set.
        StartDrugAction();



        // Cancels any return or follow coroutine still referenced, so that only the new follow
        // moves the object.
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
            _coroutine = null;
        }

        if (_moveCoroutine != null)
        {
            StopCoroutine(_moveCoroutine);
            _moveCoroutine = null;
        }

        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        _offset = Vector3.zero;
        // Tells the gameplay page to aim its pupils at this object until OnEndDrag clears the
        // target.
        _gameplay.SetPupilsTarget(gameObject);
        var mousePos = new Vector3(Input.mousePosition.x,
                                            Input.mousePosition.y,
                                            _screenPoint.z);
        var worldPos = Camera.main.ScreenToWorldPoint(mousePos) + _offset;
        // A plain press already starts pulling the tool toward the pointer.
        _moveCoroutine = StartCoroutine(MoveToPoint(worldPos));
        switch (gameObject.name)
        {
            case "Toothbrush":
            case "Toothbrush_Gippo":
            case "Toothbrush_Gorilla":
            case "Toothbrush_Lion":
                // Marks the brush child as held; OnEndDrag clears the flag.
                transform.Find(TOOTHBRUSH_POINT).GetComponent<BrushComponent>().isInHand = true;
                gameObject.transform.eulerAngles = _angelForToolInUse;
                gameObject.transform.localScale = Vector3.one;
                break;
            case "NewTooth":
                gameObject.transform.localScale = new Vector2(1.1f, 1.1f);
                break;
            case "Breckets":
                GetComponent<BrecketComponent>().isInHand = true;
                gameObject.transform.localScale = new Vector2(1.4f, 1.4f);
                break;
            case "XrayScreen":
                gameObject.transform.eulerAngles = _angelForToolInUse;
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                isDragActive = true;
                // The XrayScreen is given -6 directly, after the hook's drag order.
                _sprite.sortingOrder = -6;
                break;
            case "Spray":
                gameObject.transform.eulerAngles = _angelForToolInUse;
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                isDragActive = true;
                break;
            case "PlombaTool":
                gameObject.transform.eulerAngles = new Vector3(0, 0, 143);
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                isDragActive = true;
                break;
            case "Syringe":
                gameObject.transform.eulerAngles = new Vector3(0, 0, 165);
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                break;
            case "StoneTool":
            case "Ultraviolettool":
                gameObject.transform.eulerAngles = _angelForToolInUse;
                gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                break;
            default:
                gameObject.transform.eulerAngles = _angelForToolInUse;
                gameObject.transform.localScale = Vector3.one;
                break;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_canDrag) return;

        // A drag event cancels any return trip still referenced.
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
            _coroutine = null;
        }

        if (isDragActive)
        {
            var mousePos = new Vector3(Input.mousePosition.x,
                                                Input.mousePosition.y,
                                                _screenPoint.z);
            var worldPos = Camera.main.ScreenToWorldPoint(mousePos) + _offset;

            // Each event replaces the follow coroutine, so the target is always the latest pointer
            // position.
            if (_moveCoroutine != null)
            {
                StopCoroutine(_moveCoroutine);
            }
            if (gameObject.name == "AirToolDragger")
            {
                // AirToolDragger jumps straight to the pointer instead of easing toward it.
                gameObject.transform.position = worldPos;
            }
            else
            {
                _moveCoroutine = StartCoroutine(MoveToPoint(worldPos));
            }
            // The DrugingAction hook runs once per drag event, after the move has started.
            DrugingAction();
        }
    }

    /// <summary>
    /// Eases toward targetPosition a fraction deltaTime*15 per frame.
    /// </summary>
    protected IEnumerator MoveToPoint(Vector3 targetPosition)
    {
        // Unity's Vector3 != compares approximately, so the lerp, which never lands exactly on the
        // target, still ends once it is close.
        while (transform.position != targetPosition)
        {
            if (_coroutine != null)
            {
                // StopAllCoroutines halts every coroutine on this behaviour, this one included.
                StopAllCoroutines();
                _coroutine = null;
            }

            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * _speed);
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!_canDrag) return;
        if (_moveCoroutine != null)
        {
            StopCoroutine(_moveCoroutine);
            _moveCoroutine = null;
        }

        // EndDrugAction resets the rotation before the switch, and a case may then set it again.
        EndDrugAction();
        _gameplay.SetPupilsTarget(null);
        // Picks where the object returns to and its resting scale. The start position comes from
        // PositionHolder by name, or from a component for NewTooth, Tampon and Breckets.
        switch (gameObject.name)
        {
            case "Toothbrush":
            case "Toothbrush_Gippo":
            case "Toothbrush_Gorilla":
            case "Toothbrush_Lion":
                transform.Find(TOOTHBRUSH_POINT).GetComponent<BrushComponent>().isInHand = false;
                _coroutine = StartCoroutine(MoveToStartPosition(GameData.PositionHolder.GetPositionByName(gameObject.name)));
                gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                break;
            case "NewTooth":
                // A NewTooth's home position is kept on its SetObj child's TeethComponent.
                _coroutine = StartCoroutine(MoveToStartPosition(gameObject.transform.Find("SetObj").GetComponent<TeethComponent>().startPosition));
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                break;
            case "Tampon":
                _coroutine = StartCoroutine(MoveToStartPosition(gameObject.GetComponent<TamponComponent>().startPosition));
                gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                break;
            case "Breckets":
                GetComponent<BrecketComponent>().isInHand = false;
                _coroutine = StartCoroutine(MoveToStartPosition(gameObject.GetComponent<BrecketComponent>().startPosition));
                gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                break;
            case "DentClip":
                var comp = transform.Find("CollisionObject").GetComponent<DentClipComponent>();
                // When canReturn is false, the clip stays where it was dropped and is tilted back
                // to the in-use angle that EndDrugAction had cleared.
                if (comp.canReturn)
                {
                    _coroutine = StartCoroutine(MoveToStartPosition(GameData.PositionHolder.GetPositionByName(gameObject.name)));
                    gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                }
                else
                {
                    gameObject.transform.eulerAngles = _angelForToolInUse;
                }

                break;
            // These stay where they were dropped, so no return starts and no phase is reported.
            case "XrayScreen":
            case "AirToolDragger":
            case "WaterAndAirTool":
                break;
            case "PlombaTool":
                var ignoreComponent = transform.Find("Spoon/Gel").GetComponent<PlombaToolComponent>();
                // With IsIgnoreEndOfDrag set, the tool stays put without a return.
                if (!ignoreComponent.IsIgnoreEndOfDrag)
                {
                    _coroutine = StartCoroutine(MoveToStartPosition(GameData.PositionHolder.GetPositionByName(gameObject.name)));
                    gameObject.transform.eulerAngles = new Vector3(0, 0, 143);
                    gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                }

                break;
            case "StoneTool":
            case "Ultraviolettool":
                _coroutine = StartCoroutine(MoveToStartPosition(GameData.PositionHolder.GetPositionByName(gameObject.name)));
                // Both tools rest at 0.6 scale, smaller than the default of 0.7.
                gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                break;
            default:
                _coroutine = StartCoroutine(MoveToStartPosition(GameData.PositionHolder.GetPositionByName(gameObject.name)));
                gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                break;
        }
    }

    /// <summary>
    /// Called once from Start. An override that skips this must set _sprite and _baseLayer itself
    /// if the base hooks are used.
    /// </summary>
    public virtual void Init()
    {
        _sprite = GetComponent<SpriteRenderer>();
        _baseLayer = _sprite.sortingOrder;
        _gameplay = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
    }

    public virtual void StartDrugAction()
    {
        // Moves the root sprite to -10 for the drag.
        _sprite.sortingOrder = _drugLayer;
    }

    public virtual void EndDrugAction()
    {
        // Drops any tilt and restores the order saved in Init.
        gameObject.transform.eulerAngles = _startPositionAngle;
        _sprite.sortingOrder = _baseLayer;
    }

    public virtual void DrugingAction()
    { }

    /// <summary>
    /// A press alone starts a pickup and a release alone ends one, so a tap pulls the tool to the
    /// pointer and then sends it home.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        C_Audio.f_PlayOneShot(9);
        OnBeginDrag(null);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnEndDrag(null);
    }

    /// <summary>
    /// Stops both coroutines from outside. Stopping a return mid-trip this way leaves _canDrag
    /// false.
    /// </summary>
    public void StopMyCoroutins()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
            _coroutine = null;
        }

        if (_moveCoroutine != null)
        {
            StopCoroutine(_moveCoroutine);
            _moveCoroutine = null;
        }
    }
}
