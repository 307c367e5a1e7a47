/*
 * Adds nothing to DragHandler and uses its default hooks.
 */
using UnityEngine;

public class ToothDragComponent : DragHandler, IDragComponent
{
}
