using System.Collections.Generic;
using UnityEngine;

namespace GameUI
{
    //
    // EyeController
    //
    // Pupils (children of each eye) look at the target
    //
    public class EyeController
    {
        private const float PUPIL_RADIUS = 0.08f;
        private const float PUPIL_SPEED = 1f;

        private List<Transform> _pupils;
        private List<Vector3> _startPositions;
        private GameObject _target;

        public EyeController(Transform eyes)
        {
            _pupils = new List<Transform>();
            _startPositions = new List<Vector3>();

            for (int i = 0; i < eyes.childCount; i++)
            {
                Transform eye = eyes.GetChild(i);
                for (int j = 0; j < eye.childCount; j++)
                {
                    _pupils.Add(eye.GetChild(j));
                    _startPositions.Add(eye.GetChild(j).localPosition);
                }
            }
        }

        public void SetTarget(GameObject target)
        {
            _target = target;
        }

        public void LookAtTarget(object obj)
        {
            for (int i = 0; i < _pupils.Count; i++)
            {
                Vector3 goal = _startPositions[i];

                if (_target != null)
                {
                    Vector3 direction = _target.transform.position - _pupils[i].position;
                    direction.z = 0f;
                    if (direction.magnitude > 0f)
                    {
                        goal = _startPositions[i] + direction / direction.magnitude * PUPIL_RADIUS;
                    }
                }

                _pupils[i].localPosition = Vector3.MoveTowards(_pupils[i].localPosition, goal, Time.deltaTime * PUPIL_SPEED);
            }
        }
    }
}
