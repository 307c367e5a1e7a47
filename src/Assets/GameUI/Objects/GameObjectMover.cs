/*
 * Slides transforms toward target local positions one step per call; each method is meant to be
 * called repeatedly and returns true once the object is close enough. Show methods target the
 * position GameData.PositionHolder gives for the object's name, Hide methods the one it gives with
 * the second argument true, and SetObjectToPosition takes an explicit target. Each step is
 * Vector3.Lerp with t = Time.deltaTime * 3.77, so the object covers a fixed share of the remaining
 * gap and slows as it nears the target.
 */
using UnityEngine;

namespace GameUI
{
    public class GameObjectMover
    {
        /// <summary>
        /// At 60 frames per second deltaTime is about 0.0167, so t is about 0.063 and each call
        /// closes about 6.3% of the gap. From 1 unit away that needs about 25 calls to get within
        /// 0.2. Vector3.Lerp clamps t to 1, so a frame of 0.265 s or longer jumps straight to the
        /// target.
        /// </summary>
        const float _gameSpeed = 3.77f;
        /// <summary>
        /// The Show and Hide checks test one axis against the target on the approach side only, and
        /// the object is not snapped, so it stops up to 0.2 short of the target on that axis.
        /// </summary>
        const float _stopCoefficient = 0.2f;
        /// <summary>
        /// With the 6.3% step above, reaching 0.001 from 1 unit away takes about 106 calls.
        /// </summary>
        const float _smallStopCoefficient = 0.001f;

        public GameObjectMover()
        {

        }

        public bool ShowObjectRightToLeft(Transform obj)
        {
            // Targets are looked up by obj.name, so renaming the object in the scene changes which
            // position it moves to.
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            // True once x is below target.x + 0.2, which includes an object that already starts to
            // the left of the target.
            if (currentPosition.x < GameData.PositionHolder.GetGameObjectPositions(obj.name).x + _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool HideObjectLeftToRight(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name, true), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            if (currentPosition.x > GameData.PositionHolder.GetGameObjectPositions(obj.name, true).x - _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool ShowObjectBottomToTop(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            if (currentPosition.y > GameData.PositionHolder.GetGameObjectPositions(obj.name).y  - _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool ShowObjectTopToBottom(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            if (currentPosition.y < GameData.PositionHolder.GetGameObjectPositions(obj.name).y + _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool HideObjectTopToBottom(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name, true), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            // This check finishes only if the hidden y lies below the starting point; an object
            // that starts below it counts as arrived at once.
            if (currentPosition.y < GameData.PositionHolder.GetGameObjectPositions(obj.name, true).y + _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool HideObjectBottomToTop(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name, true), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            if (currentPosition.y > GameData.PositionHolder.GetGameObjectPositions(obj.name, true).y - _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool ShowObjectLeftToRight(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            if (currentPosition.x > GameData.PositionHolder.GetGameObjectPositions(obj.name).x - _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool HideObjectRightToLeft(Transform obj)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, GameData.PositionHolder.GetGameObjectPositions(obj.name, true), Time.deltaTime * _gameSpeed);

            var currentPosition = obj.transform.localPosition;
            if (currentPosition.x < GameData.PositionHolder.GetGameObjectPositions(obj.name, true).x + _stopCoefficient)
            {
                return true;
            }

            return false;
        }

        public bool SetObjectToPosition(Transform obj, Vector3 positionToMove)
        {
            obj.localPosition = Vector3.Lerp(obj.localPosition, positionToMove, Time.deltaTime * _gameSpeed);

            // Returns false while x or y lies more than 0.001 from the target on either side; z is
            // never checked.
            if ((obj.transform.localPosition.x < positionToMove.x - _smallStopCoefficient || obj.transform.localPosition.y < positionToMove.y - _smallStopCoefficient)
                || (obj.transform.localPosition.x > positionToMove.x + _smallStopCoefficient || obj.transform.localPosition.y > positionToMove.y + _smallStopCoefficient))
            {
                return false;
            }

            return true;
        }
    }
}
