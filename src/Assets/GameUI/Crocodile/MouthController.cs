/*
 * Tracks whether a mouth is open and drives the Animator on its "Open" child: MouthAction toggles
 * the flag, and closing sets the Animator integer "Play" to 2. ActivateDirt raises mouthOpendEvent
 * with true.
 */
using System;
using UnityEngine;

namespace GameUI
{
    public class MouthController
    {
        /// <summary>
        /// Static, so subscribers hear events raised through any instance.
        /// </summary>
        public static event Action<bool> mouthOpendEvent;

        const string PLAY_ANIM = "Play";

        bool _isMouthOpen;

        GameObject _openMouth;

        Animator _openMouthAnim;

        public MouthController(Transform parent)
        {
            _isMouthOpen = false;
            _openMouth = parent.Find("Open").gameObject;
            _openMouthAnim = _openMouth.GetComponent<Animator>();
        }

        private void OpenMouth()
        {
            // Opening changes only the flag; no Animator value is set on this path.
            if (!_isMouthOpen)
            {
                _isMouthOpen = true;
            }
            
        }

        private void CloseMouth()
        {
            if (_isMouthOpen)
            {
                _isMouthOpen = false;
                _openMouthAnim.SetInteger(PLAY_ANIM, 2);
            }
        }

        public void MouthAction()
        {
            if (_isMouthOpen)
            {
                CloseMouth();
            }
            else
            {
                OpenMouth();
            }
        }

        private void SetMouthScale()
        {

        }

        public void ActivateDirt(object obj)
        {
            // The null check avoids a NullReferenceException when nothing is subscribed; the
            // object argument is ignored.
            if (mouthOpendEvent != null)
            {
                mouthOpendEvent(true);
            }
        }

        public void Deactivate()
        {
        }
    }
}
