using UnityEngine;

public class PincetComponent : MonoBehaviour
{
    public bool IsUsable { get; set; }

    public void SetUsagePossability(bool isPossible) { }
}
