// Stand-in for Unity's assets, rendering, animation, audio, logging and application: nothing is drawn, animated
// or heard. Renderers keep their colour and order, an Animator keeps what was set on it, an AudioSource keeps
// what it was asked to play. Resources hands out the prefabs the host put there, and a blank named placeholder
// for any sprite or clip (the game's art and sound are not part of the project).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AnimationCurve { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        // the host puts a prefab here; it leaves the scene and gets no messages
        internal static void Put(string path, GameObject prefab)
        {
            prefab._asset = true;
            prefab.transform.SetParent(null, false);
            _assets[path] = prefab;
        }

        internal static void Reset() => _assets.Clear();

        public static Object Load(string path) => _assets.TryGetValue(path, out Object o) ? o : null;

        public static T Load<T>(string path) where T : Object
        {
            if (_assets.TryGetValue(path, out Object o)) return o as T;
            // A sprite or clip path with nothing stored gives a blank object named after the path
            // in this stub. Unity gives null instead.
            if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite { name = path };
            if (typeof(T) == typeof(AudioClip)) return (T)(Object)new AudioClip { name = path };
            return null;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public int sortingOrder;
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        internal readonly List<string> _triggers = new List<string>();
        internal readonly Dictionary<string, int> _integers = new Dictionary<string, int>();

        public void SetTrigger(string name) => _triggers.Add(name);
        public void SetInteger(string name, int value) => _integers[name] = value;
    }

    public class AudioSource : Behaviour
    {
        internal readonly List<AudioClip> _oneShots = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        // an inactive source plays nothing, as in Unity
        public void Play() => isPlaying = isActiveAndEnabled;
        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip shot)
        {
            if (isActiveAndEnabled) _oneShots.Add(shot);
        }

        internal override void OnHierarchyDeactivated() => isPlaying = false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage { English = 10, French = 14, German = 15, Russian = 30, Spanish = 34, Chinese = 6, Unknown = 42 }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static string identifier { get; internal set; } = "com.example.dentist";
        /// <summary>
        /// This stub always answers English, while Unity reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        internal static bool _quit;

        public static void Quit()
        {
            _quit = true;
            Debug.Log("Application.Quit()");
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

}

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }

    public static class RectTransformUtility
    {
        // the screen point in the rectangle's local space, through the camera (or the screen when there is none)
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam != null ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint;
            Vector3 d = world - rect.position, s = rect.lossyScale;
            localPoint = new Vector2(d.x / s.x, d.y / s.y);
            return true;
        }
    }
}
