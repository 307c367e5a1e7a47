/*
 * Keeps a list of Timer objects and ticks them from Update once per frame. AddTimer queues either
 * a one-shot or a looping timer. StopTimer removes timers by handler, and Update removes finished
 * timers on the pass after they finish.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

namespace GameCore.Managers
{
    public class TimerManager : ITimerManager
    {
        private List<Timer> _timers;

        private object _sync;

        public TimerManager()
        {
            _timers = new List<Timer> { };
        }

        public bool IsInited { get; set; }

        public void Init()
        {
            IsInited = true;
        }

        public void AddTimer(OnTimerHandler handler, object[] parameters = null, float time = 1f, bool loop = false)
        {
            Timer t = new Timer(handler, parameters, time, loop);

            _timers.Add(t);
        }

        public void StopTimer(OnTimerHandler handler)
        {
            // Walks backwards so RemoveAt never shifts entries not yet visited. Every timer whose
            // handler equals the argument is removed, not just the first one.
            for (int i = _timers.Count - 1; i > -1; i--)
            {
                if (_timers[i]._handler == handler)
                {
                    _timers.RemoveAt(i);
                }
            }
        }

        public void StopAllTimers()
        {
            for (int i = 0; i < _timers.Count; i++)
            {
                _timers.RemoveAt(i);
            }

            _timers.Clear();
        }

        public void Update()
        {
            // An exception from any handler is logged and ends this pass, so timers at lower
            // indices wait until the next frame.
            try
            {
                for (int i = _timers.Count - 1; i > -1; i--)
                {
                    // A handler called earlier in this pass can shrink the list, for example
                    // through StopTimer, leaving i past the end.
                    if (i >= _timers.Count)
                    {
                        continue;
                    }

                    if (_timers[i].finished)
                    {
                        _timers.RemoveAt(i);
                    }
                    else
                    {
                        _timers[i].Update();
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }

        public void Deactivate()
        {
        }
    }
}
