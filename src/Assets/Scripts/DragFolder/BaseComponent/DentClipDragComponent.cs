/*
 * Drag behaviour for a clip with two front sprites and a holder point. During a drag both sprites
 * go to order -9. On release each sprite gets back its own base order.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

class DentClipDragComponent : DragHandler, IDragComponent
{
    private SpriteRenderer _topSprite;
    private SpriteRenderer _bottomSprite;
    private int _topBaseLayer;
    private int _bottomBaseLayer;

    private int _topLayer = -9;

    private Transform _holderPoint;

    public override void Init()
    {
        _topSprite = transform.Find("Structure/FrontPart1").GetComponent<SpriteRenderer>();
        _bottomSprite = transform.Find("Structure/FrontPart2").GetComponent<SpriteRenderer>();

        _topBaseLayer = _topSprite.sortingOrder;
        _bottomBaseLayer = _bottomSprite.sortingOrder;

        _holderPoint = transform.Find("HolderPoint");
    }

    public override void StartDrugAction()
    {
        _topSprite.sortingOrder = _topLayer;
        _bottomSprite.sortingOrder = _topLayer;
        // Only the first child of HolderPoint is re-layered, and only if one exists. It goes one
        // order below the clip so it draws behind the front parts; on release it gets one below
        // the top sprite's base order.
        if (_holderPoint.childCount != 0)
        {
            _holderPoint.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = _topLayer - 1;
        }
    }

    public override void EndDrugAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _topSprite.sortingOrder = _topBaseLayer;
        _bottomSprite.sortingOrder = _bottomBaseLayer;
        if (_holderPoint.childCount != 0)
        {
            _holderPoint.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = _topBaseLayer - 1;
        }
    }

    /// <summary>
    /// Empty, so this clip has no position limits while dragged.
    /// </summary>
    public override void DrugingAction()
    {
    }

}
