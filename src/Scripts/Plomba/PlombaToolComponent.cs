using UnityEngine;

public class PlombaToolComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }

    public bool IsIgnoreEndOfDrag { get; set; }
}
