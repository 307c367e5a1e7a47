using UnityEngine;

public class BorMachineComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }
}
