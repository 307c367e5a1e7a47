// The engine stand-in's driver for the host program (the example, the tests): it is the stand-in's, not the game's.
// It does what the Unity player does around the game's scripts: registers scene builders, loads the first scene,
// runs frames of a given length, and presses, moves and releases the pointer at a screen point.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Host
    {
        public static void Reset()
        {
            foreach (GameObject go in World._objects.ToArray()) World.DestroyNow(go);
            World.Reset();
            SceneManager.Reset();
            SceneManager._builders.Clear();
            Resources.Reset();
            Input.Reset();
            Time.time = 0f;
            Application._quit = false;
            Firebase.Analytics.FirebaseAnalytics._events.Clear();
            AndroidJavaObject._calls.Clear();
        }

        public static void AddScene(string name, Action build) => SceneManager._builders[name] = build;

        public static void PutPrefab(string path, GameObject prefab) => Resources.Put(path, prefab);

        // builds a prefab's tree without waking it
        public static GameObject BuildPrefab(Func<GameObject> build)
        {
            World._deferAwake++;
            try
            {
                return build();
            }
            finally
            {
                World._deferAwake--;
            }
        }

        // loads the scene the player starts with: Awake, then sceneLoaded, then Start in the first frame
        public static void LoadFirstScene(string name) => SceneManager.Load(name);

        public static void Frames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++) World.Frame(deltaTime);
        }

        public static void Press(Vector2 screen) { Input.Set(screen, true); Frames(1); }
        public static void Move(Vector2 screen) { Input.Set(screen, true); Frames(1); }
        public static void Release() { Input.Set(Input.mousePosition, false); Frames(1); }

        // a tap: press and release at one point
        public static void Tap(Vector2 screen) { Press(screen); Release(); }

        public static string ActiveScene => SceneManager._active.name;
        public static bool QuitCalled => Application._quit;
        public static IReadOnlyList<Exception> Exceptions => World._exceptions;
        public static IReadOnlyList<(string method, object[] args)> AndroidCalls => AndroidJavaObject._calls;
        public static IReadOnlyList<string> AnalyticsEvents => Firebase.Analytics.FirebaseAnalytics._events;
        public static IReadOnlyList<string> Triggers(Animator animator) => animator._triggers;
        public static int Integer(Animator animator, string name) => animator._integers.TryGetValue(name, out int v) ? v : 0;
        public static IReadOnlyList<AudioClip> OneShots(AudioSource source) => source._oneShots;
    }
}
