/*
 * Drag behaviour for the air tool. At drag start it lifts the tool and its wire to a top sorting
 * order and zeroes rotation. While dragging it keeps the local position inside a box. On release
 * it restores the start rotation and starts a return to the position stored under the object's
 * name. Releasing the pointer also activates the tool when its AirTool child has a cached
 * collider.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AirToolDragComponent : DragHandler, IDragComponent, IPointerUpHandler
{
    private int _topLayer = -18;
    /// <summary>
    /// Drag bounds in local units are x from -1 to 5 and y up to _maxHeightDist, which is never
    /// assigned here and so stays 0.
    /// </summary>
    private float _maxWidthDist = 5;
    private float _minWidthDist = -1;
    private float _maxHeightDist;

    private int _baseWireLayer;
    private SpriteRenderer _wireSprite;

    public override void Init()
    {
        _sprite = transform.Find("AirTool").GetComponent<SpriteRenderer>();
        _wireSprite = _sprite.transform.Find("Wire").GetComponent<SpriteRenderer>();
        _baseLayer = _sprite.sortingOrder;
        _baseWireLayer = _wireSprite.sortingOrder;
    }

    public override void StartDrugAction()
    {
        _sprite.sortingOrder = _topLayer;
        // The wire is placed one order below the tool so it draws behind it.
        _wireSprite.sortingOrder = _topLayer - 1;
        gameObject.transform.eulerAngles = Vector3.zero;
    }

    public override void EndDrugAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _coroutine = StartCoroutine(MoveToStartPosition(GameData.PositionHolder.GetPositionByName(gameObject.name)));
    }

    public override void DrugingAction()
    {
        // Each clamp also sets local z to 0.
        if ((gameObject.transform.localPosition.y >= _maxHeightDist))
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, _maxHeightDist, 0);
        }
        if ((gameObject.transform.localPosition.x >= _maxWidthDist))
        {
            gameObject.transform.localPosition = new Vector3(_maxWidthDist, gameObject.transform.localPosition.y, 0);
        }
        if ((gameObject.transform.localPosition.x <= _minWidthDist))
        {
            gameObject.transform.localPosition = new Vector3(_minWidthDist, gameObject.transform.localPosition.y, 0);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        AirToolComponent component = transform.Find("AirTool").GetComponent<AirToolComponent>();
        if (component.colliderCache != null)
        {
            component.ToolActivation();
        }
    }
}
