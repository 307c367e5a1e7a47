/*
 * Lazy singleton that holds one manager for each interface type. The constructor registers the
 * timer, scene and player managers. Init initialises each manager not yet marked inited, and
 * Update ticks those that implement IUpdateable. ChangeManager deactivates the old manager and
 * initialises the new one, and SetState hands control to an app state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GameCore;
using GameCore.Managers;

namespace GameApp
{
    public class Game
    {
        private static Game _instance;

        private Dictionary<Type, IManager> _managers;

        public static Game Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Game();
                }
                return _instance;
            }
        }

        //
        // Game
        //
        // The timer, scene and player managers are held from the start:
        // the first scene is loaded before Init is called
        //
        private Game()
        {
            _managers = new Dictionary<Type, IManager>();

            _managers.Add(typeof(ITimerManager), new TimerManager());
            _managers.Add(typeof(ISceneManager), new GameSceneManager());
            _managers.Add(typeof(IPlayerManager), new PlayerManager());
        }

        public void Init()
        {
            // Iterates over a copy, so a manager whose Init calls ChangeManager does not break the
            // loop; IsInited keeps a manager from running Init twice.
            foreach (var manager in _managers.Values.ToArray())
            {
                if (!manager.IsInited)
                {
                    manager.Init();
                }
            }
        }

        public void Update()
        {
            // Also iterates over a copy, so swapping a manager during an update is allowed.
            foreach (var manager in _managers.Values.ToArray())
            {
                if (manager is IUpdateable)
                {
                    ((IUpdateable)manager).Update();
                }
            }
        }

        public T GetManager<T>() where T : class
        {
            IManager manager;
            // An unregistered type leaves manager null, so the caller gets null and no exception;
            // the key must be the exact interface, such as ITimerManager, not TimerManager.
            _managers.TryGetValue(typeof(T), out manager);
            return manager as T;
        }

        //
        // ChangeManager
        //
        // Replace the manager of type T and init the new one at once
        //
        public void ChangeManager<T>(T manager) where T : class, IManager
        {
            IManager oldManager;
            if (_managers.TryGetValue(typeof(T), out oldManager))
            {
                oldManager.Deactivate();
            }

            // The indexer both replaces and adds, so a type that was not registered is inserted
            // with no Deactivate call.
            _managers[typeof(T)] = manager;
            manager.Init();
        }

        public void SetState(IAppState state)
        {
            if (state == null)
            {
                // A null state is ignored.
                return;
            }

            state.SetState();
        }
    }
}
