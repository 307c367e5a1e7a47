using UnityEngine;

public class LaserComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }
}
