using UnityEngine;
using UnityEngine.UI;

namespace GameCore
{
    public class EffectController
    {
        private const float FADE_STEP = 1.34f;
        private const float ORTOGRAPHIC_SCALE = 0.005f;

        public EffectController()
        {

        }

        //
        // FadeIn
        //
        // Smooth fade in to object, which finish in time FADE_STEP
        //
        // Parameters:
        // fadeObject - target object
        // Returns: TRUE - if function will finish his job or FALSE - if not finish
        public static bool FadeIn(Image fadeObject)
        {
            Color color = fadeObject.color;

            // Alpha rises 1.34 per second, so 0 to 1 takes about 0.75 s whatever the frame rate.
            // Alpha is not clamped and may pass 1 on the finishing frame.
            color.a = color.a + FADE_STEP * Time.deltaTime;
            fadeObject.color = color;

            if (color.a >= 1)
            {
                return true;
            }

            return false;
        }

        //
        // FadeOut
        //
        // Smooth fade out from object, object will disappear in time FADE_STEP
        //
        // Parameters:
        // fadeObject - target object
        // Returns: TRUE - if function will finish his job or FALSE - if not finish
        public static bool FadeOut(Image fadeObject)
        {
            Color color = fadeObject.color;

            // Same rate downward. Alpha may end slightly below 0.
            color.a = color.a - FADE_STEP * Time.deltaTime;
            fadeObject.color = color;

            if (color.a <= 0)
            {
                return true;
            }

            return false;
        }

        //
        // ZoomIn
        //
        // Decrease size of the camera
        //
        // Parameters:
        // mainCamera - target camera
        // background - spiky background
        // goal - goal for decreasing
        // Returns: TRUE - if function will finish his job or FALSE - if not finish
        public static bool ZoomIn(Camera mainCamera, GameObject background, float goal)
        {
            // A fixed step per call, so the speed depends on frame rate. For example, 5 to 4 takes
            // 200 calls. A goal already passed returns true after one step.
            mainCamera.orthographicSize -= ORTOGRAPHIC_SCALE;
            background.transform.localScale = Vector3.Lerp(background.transform.localScale, new Vector3(0.9f, 0.9f, 0.9f), Time.deltaTime * 0.8f);

            if (mainCamera.orthographicSize <= goal)
            {
                return true;
            }
            return false;
        }

        //
        // ZoomOut
        //
        // Increase of the camera
        //
        // Parameters:
        // mainCamera - target camera
        // background - spiky background
        // goal - goal for increasing
        // Returns: TRUE - if function will finish his job or FALSE - if not finish
        public static bool ZoomOut(Camera mainCamera, GameObject background, float goal)
        {
            mainCamera.orthographicSize += ORTOGRAPHIC_SCALE;
            background.transform.localScale = Vector3.Lerp(background.transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 0.8f);
            // Also pulls the background back to its origin at 30 units per second.
            background.transform.localPosition = Vector3.MoveTowards(background.transform.localPosition, Vector3.zero, Time.deltaTime * 30);
            if (mainCamera.orthographicSize >= goal)
            {
                return true;
            }

            return false;
        }
    }
}
