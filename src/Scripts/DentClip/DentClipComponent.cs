using UnityEngine;

public class DentClipComponent : MonoBehaviour
{
    public GameObject badToothPart;

    public bool canReturn = true;
}
