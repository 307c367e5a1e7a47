/*
 * A frame-driven countdown that subtracts Time.deltaTime on each Update and calls the handler with
 * the stored parameters once the time drops below zero. After that it either restarts, counts down
 * a repeat budget, or sets finished so its owner can drop it.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

namespace GameCore.Managers
{
    class Timer
    {
        private float _time;
        private float _currentTime;

        private bool _loop;
        public bool finished;
        private int _count;

        public OnTimerHandler _handler;
        private object[] _parameters;

        public Timer(OnTimerHandler handler, object[] parameters, float time, bool loop)
        {
            _handler = handler;
            _parameters = parameters;
            _time = time;
            _currentTime = time;
            _loop = loop;

            finished = false;
        }

        /// <summary>
        /// Repeat-count form, with _loop left false. The handler fires count + 1 times: with count
        /// 2 it fires, resets (count 1), fires, resets (count 0), fires, then finishes.
        /// </summary>
        public Timer(OnTimerHandler handler, object[] parameters, float time, int count)
        {
            _handler = handler;
            _parameters = parameters;
            _time = time;
            _currentTime = time;
            _count = count;

            finished = false;
        }

        public void Update()
        {
            _currentTime -= Time.deltaTime;

            // A strict below-zero test means a time of 0 fires on the first Update, because any
            // positive delta makes it negative.
            if (_currentTime < 0)
            {
                _handler(_parameters);
                if (_loop)
                {
                    _currentTime = _time;
                }
                else if (_count > 0)
                {
                    _currentTime = _time;
                    _count--;
                }
                else
                {
                    finished = true;
                }
            }
        }
    }
}
