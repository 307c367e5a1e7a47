// Stand-in for Unity's scene loading. Unity scene files are not part of the project: the host registers a builder
// for each scene name (StandIn.Host.AddScene). LoadScene takes effect at the end of the frame: the scene's objects are
// destroyed (those kept by DontDestroyOnLoad stay), the builder makes the new ones, they are awoken, and
// sceneLoaded is raised; their Start comes before their first Update.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action>();
        static string _pending;
        internal static Scene _active;

        public static void LoadScene(string sceneName)
        {
            if (!_builders.ContainsKey(sceneName))
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            _pending = sceneName;
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            _pending = null;
            _active = default;
        }

        internal static void LoadPending()
        {
            if (_pending == null) return;
            string name = _pending;
            _pending = null;
            Load(name);
        }

        internal static void Load(string name)
        {
            foreach (GameObject go in World._objects.Where(o => o.transform.parent == null && !o._keepOnLoad && !o._asset).ToArray())
                World.DestroyNow(go);
            World._deferAwake++;
            try
            {
                _builders[name]();
            }
            finally
            {
                World._deferAwake--;
            }
            World.FlushAwake();
            _active = new Scene { name = name };
            try
            {
                sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
            }
            catch (Exception e)
            {
                World.Report(e);
            }
            // an object that destroyed itself while waking (a second singleton) is gone before its Start
            World.DestroyPending();
        }
    }
}
