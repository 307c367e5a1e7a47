/*
 * Drag behaviour for a spray tool with a SprayEffect child. The Init override fetches the gameplay
 * page itself. Pickup repeats part of the base pickup work: depth capture, eye target, tilt and
 * 0.8 scale, then it moves the sprite to -10. Release hides the effect, clears the rotation and
 * restores the stored order. Because DrugingAction is not overridden, the base empty hook runs on
 * each drag event.
 */
using UnityEngine;

internal class SprayDragComponent : DragHandler, IDragComponent
{
    private GameObject _sprayEffect;
    private SpriteRenderer _tool;
    private const string EFFECT = "SprayEffect";
    private int _topLayer = -10;

    public override void Init()
    {
        _sprayEffect = transform.Find(EFFECT).gameObject;
        _sprite = GetComponent<SpriteRenderer>();
        _baseLayer = _sprite.sortingOrder;
        // Same lookup as in DragHandler.Start; the `as` cast gives null if the current page lacks
        // IGamepageFunctionality.
        _gameplay = GameApp.Game.Instance.GetManager<GameCore.Managers.IUIManager>().GetCurrentPage() as GameCore.Managers.IGamepageFunctionality;
        _tool = GetComponent<SpriteRenderer>();
        _baseLayer = _tool.sortingOrder;
    }

    public override void StartDrugAction()
    {
        // Only the z of this point is used later, as the depth for mapping the pointer into the
        // world.
        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        _offset = Vector3.zero;
        _gameplay.SetPupilsTarget(gameObject);
        gameObject.transform.eulerAngles = _angelForToolInUse;
        gameObject.transform.localScale = new Vector2(0.8f, 0.8f);
        _tool.sortingOrder = _topLayer;
    }

    public override void EndDrugAction()
    {
        // The effect is always hidden on release, whatever state it was in.
        _sprayEffect.SetActive(false);
        gameObject.transform.eulerAngles = _startPositionAngle;
        _tool.sortingOrder = _baseLayer;
    }
}
