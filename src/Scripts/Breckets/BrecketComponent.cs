using UnityEngine;

public class BrecketComponent : MonoBehaviour
{
    public bool isInHand;

    public Vector3 startPosition;
}
