using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts a fresh game: the game's static state as at the player's start, then the example's boot.
    public static class TestGame
    {
        /// <summary>
        /// Captured once per process, on the first Boot, before any test has changed a static.
        /// </summary>
        static List<(FieldInfo field, object value)> _initial;

        public static void Boot(string firstScene = "_1_CHOOSE_LEVEL")
        {
            ResetStatics();
            Scenes.Boot(firstScene);
        }

        // a clinic loaded through the game, as the choose-level page loads it
        public static void OpenClinic(GameData.Enumerators.GameScene scene)
        {
            Boot();
            GameApp.Game.Instance.GetManager<GameCore.Managers.ISceneManager>().StartLoadingNewScene(scene);
            StandIn.Host.Frames(1);
        }

        // statics back to their first values, collections with their first contents
        static void ResetStatics()
        {
            if (_initial == null)
            {
                _initial = new List<(FieldInfo, object)>();
                foreach (Type type in typeof(GameApp.Game).Assembly.GetTypes())
                {
                    // Open generic types have no static fields to read, and compiler-generated
                    // types hold only closures and caches.
                    if (type.IsGenericTypeDefinition || type.GetCustomAttribute<CompilerGeneratedAttribute>() != null) continue;
                    // Static constructors run first, so the snapshot holds their values and not
                    // the type defaults.
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) _initial.Add((f, Copy(f.GetValue(null))));
                }
            }
            // Copied again on every restore, so a test that changes a collection cannot change the
            // snapshot.
            foreach (var (field, value) in _initial) field.SetValue(null, Copy(value));
        }

        // a collection anew with its first contents
        static object Copy(object value) =>
            value is Array array ? array.Clone() : value is ICollection ? Activator.CreateInstance(value.GetType(), value) : value;
    }
}
