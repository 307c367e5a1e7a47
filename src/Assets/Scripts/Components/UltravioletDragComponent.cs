/*
 * Drag behaviour for a tool with a child named UltravioletBeen. Pickup shows that child, shrinks
 * the tool to 0.8 and puts the beam one order above the tool at the drag layer. Release resets the
 * rotation, hides the beam and restores both orders relative to the stored base.
 */
using UnityEngine;

internal class UltravioletDragComponent : DragHandler, IDragComponent
{
    private GameObject _anim;
    private SpriteRenderer _tool, _been;
    private int _topLayer = -10;
    public override void Init()
    {
        _tool = transform.GetComponent<SpriteRenderer>();
        _anim = gameObject.transform.Find("UltravioletBeen").gameObject;
        _been = _anim.GetComponent<SpriteRenderer>();
        _baseLayer = _tool.sortingOrder;
    }

    public override void StartDrugAction()
    {
        _anim.SetActive(true);
        // For an object named Ultraviolettool, OnEndDrag later sets the scale to 0.6.
        _tool.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        _tool.sortingOrder = _topLayer;
        // At -9, one above the tool's -10, the beam draws over it.
        _been.sortingOrder = _topLayer + 1;
    }

    public override void EndDrugAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _anim.SetActive(false);
        _tool.sortingOrder = _baseLayer;
        _been.sortingOrder = _baseLayer + 1;
    }

    public override void DrugingAction()
    {
    }
}
