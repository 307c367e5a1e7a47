using UnityEngine;

public class BrushComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }

    public bool isInHand;
}
