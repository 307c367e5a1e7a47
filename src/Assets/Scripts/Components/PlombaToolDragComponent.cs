/*
 * Drag behaviour for a tool whose Spoon child holds a Gel child. Pickup lifts the spoon to -10 and
 * the gel one step above it, then drop puts both back relative to _baseLayer.
 */
using UnityEngine;

internal class PlombaToolDragComponent : DragHandler, IDragComponent
{
    private int _gelBaseLayer;
    private SpriteRenderer _gelSprite;
    private int _topLayer = -10;
    public override void Init()
    {

        _gelSprite = transform.Find("Spoon/Gel").GetComponent<SpriteRenderer>();
        // _sprite is set to the Spoon renderer, not the root's.
        _sprite = transform.Find("Spoon").GetComponent<SpriteRenderer>();
        _gelBaseLayer = _gelSprite.sortingOrder;
    }

    public override void StartDrugAction()
    {
        // Keeps OnDrag following the pointer for this tool.
        isDragActive = true;
        _gelSprite.sortingOrder = _topLayer + 1;
        _sprite.sortingOrder = _topLayer;
    }

    public override void EndDrugAction()
    {
        // The gel always stays one order above the spoon.
        _gelSprite.sortingOrder = _baseLayer + 1;
        _sprite.sortingOrder = _baseLayer;
    }

    public override void DrugingAction()
    {
    }
}
