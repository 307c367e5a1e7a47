/*
 * Lets a UI item be dragged with the pointer. At drag start the item is re-parented under Cursor
 * with a fixed offset, and each drag event moves Cursor to the mouse's point on the Canvas. At
 * drag end the item goes back to the parent it had in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class ItemDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private CanvasGroup _canvasGroup;

    public Transform Cursor;
    public Canvas Canvas;

    private Transform _parent;
    private Transform _starParent;
    
    public Transform EndTransform;

    Vector2 posCursor;

    void Awake()
    {
        _canvasGroup = gameObject.GetComponent<CanvasGroup>();

        _parent = transform.parent;
        _starParent = transform.parent;
    }
    void Start()
    {
        
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Turning off raycast blocking lets drop targets under the dragged item receive pointer
        // events.
        _canvasGroup.blocksRaycasts = false;

        transform.SetParent(Cursor, false);

        gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -50);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 pos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(Canvas.transform as RectTransform, Input.mousePosition, Canvas.worldCamera, out pos);
        Cursor.position = Canvas.transform.TransformPoint(pos);
        gameObject.transform.localScale = new Vector3(1, 1, 1);
    }
    public void ReturnStarParent()
    {
        _canvasGroup.blocksRaycasts = transform;
        transform.SetParent(_starParent, false);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        ReturnStarParent();
        // A disabled behaviour gets no more drag callbacks, so each enable allows one drag.
        enabled = false;
    }
}
