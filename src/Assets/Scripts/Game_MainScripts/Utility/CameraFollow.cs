using System.Collections;
using System.Collections.Generic;
using GameCore.Managers;
using Main;
using UnityEngine;

namespace GameCore
{
    public class CameraFollow
    {
        private Transform _camera;
        private Transform _followObject;
        private Transform _rightCameraPosition;
        private float _maxCamPosition;

        private GameApplication _app;
        private ITimerManager _timer;
        private Coroutine _corutine;

        private bool _isMoveable;
        private bool _isScrolling;

        /// <summary>
        /// Requires a scene object "Application" with GameApplication and a camera child
        /// "RightCamPoint".
        /// </summary>
        public CameraFollow(Transform cam, float max, ITimerManager timer)
        {
            _camera = cam;
            _maxCamPosition = max;
            _timer = timer;
            _app = GameObject.Find("Application").GetComponent<GameApplication>();
            _isMoveable = true;
            _rightCameraPosition = _camera.Find("RightCamPoint");
        }

        #region PUBLIC_METHODS
        //
        // Follow
        //
        // Set new object for follow and start following
        //
        // Parameters:
        // followObject - new object for follow
        public void Follow(Transform followObject)
        {
            _followObject = followObject;
            // StopFollow clears _isScrolling, so the flags must be set after it.
            StopFollow();
            _isMoveable = true;
            _isScrolling = true;
        }

        //
        // StopFollow
        //
        // Stop follow on target object
        //
        public void StopFollow()
        {
            if (_corutine != null)
            {
                _app.StopCoroutine(_corutine);
                _corutine = null;
            }
            _isScrolling = false;
        }

        IEnumerator FollowMotion()
        {
            while (_camera.transform.position.x < _maxCamPosition)
            {
                if (_followObject.position.x > 1 && _isMoveable)
                {
                    _camera.transform.position = Vector3.MoveTowards(_camera.transform.position,
                    new Vector3(_followObject.position.x, _camera.transform.position.y, _camera.transform.position.z),
                    Time.deltaTime * 5);
                }

                yield return new WaitForEndOfFrame();
            }
        }

        //
        // UpdateFollow
        //
        // Update function. Use in app Update loop
        //
        public void UpdateFollow()
        {
            if (_followObject == null || !_isScrolling)
            {
                return;
            }

            // Follows only on X and only once the target passes x = 1.
            if (_followObject.position.x > 1)
            {
                // Once the right edge point reaches 15.2, the camera stops moving in both
                // directions.
                if (_rightCameraPosition.position.x < 15.2f && _isMoveable)
                {
                    // Lerp covers a frame-rate share of the remaining gap. At 60 fps that is about
                    // 8% per frame, so the camera eases in rather than locking on.
                    _camera.transform.position = Vector3.Lerp(_camera.transform.position,
                    new Vector3(_followObject.position.x, _camera.transform.position.y, _camera.transform.position.z),
                    Time.deltaTime * 5);
                }
            }
        }

        //
        // FollowSwitcher
        //
        // Need for stop follow before scrolling
        // Reverse boolean value
        //
        public void FollowSwitcher()
        {
            // A toggle, so two calls restore the previous state.
            _isMoveable = !_isMoveable;
        }

        //
        // Dispose
        //
        //  Clean stuff
        //
        public void Dispose()
        {
            StopFollow();
        }

        //
        // GetMovableStatus
        //
        // Return value of CameraFollow boolean
        //
        // Return: _isMoveable - boolean. Target object can't move during some actions
        //
        public bool GetMovableStatus()
        {
            return _isMoveable;
        }

        //
        // IsScrollingNow
        //
        // Return value of CameraFollow boolean
        //
        // Return: _isScrolling - boolean. Target object can't move during some actions
        //
        public bool IsScrollingNow()
        {
            return _isScrolling;
        }
        #endregion
    }
}
