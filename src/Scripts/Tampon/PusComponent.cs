/*
 * Keeps a public counter, point, which IncreaseValue raises by one.
 */
using UnityEngine;

public class PusComponent : MonoBehaviour
{
    public int point;

    public void IncreaseValue() { point++; }
}
