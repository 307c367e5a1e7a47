using UnityEngine;

public class AirToolComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }

    public Collider2D colliderCache;

    public void ToolActivation() { }
}
