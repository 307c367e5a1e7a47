/*
 * Each frame, clamps the object's local position so that y is at most -1.5 and x lies between -1
 * and 3.5. Whenever it clamps, it also sets z to 0. For example, x 4.2 becomes 3.5.
 */
using UnityEngine;

public class WaterDrag : MonoBehaviour
{
    float _maxWidthDist = 3.5f;
    float _maxHeightDist = -1.5f;
    float _minWidthDist = -1f;

    void Start()
    {

    }

    void Update()
    {
        // The y clamp runs first, and each later check reads the already clamped position.
        if (gameObject.transform.localPosition.y >= _maxHeightDist)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, _maxHeightDist, 0f);
        }
        if (gameObject.transform.localPosition.x >= _maxWidthDist)
        {
            gameObject.transform.localPosition = new Vector3( _maxWidthDist, gameObject.transform.localPosition.y, 0f);

        }
        if (gameObject.transform.localPosition.x <= _minWidthDist)
        {
            gameObject.transform.localPosition = new Vector3(_minWidthDist, gameObject.transform.localPosition.y, 0f);

        }
    }
}
