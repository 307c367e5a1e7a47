using GameApp;
using GameCore.Managers;
using UnityEngine;

namespace GameUI
{
    //
    // BaseAnimalController
    //
    // The patient: its body, eyes following the tool in hand and its mouth
    //
    public class BaseAnimalController
    {
        protected Transform _body;
        protected EyeController _eyeController;
        protected MouthController _mouthController;

        private ITimerManager _timer;

        public virtual void Init(Transform parent)
        {
        }

        //
        // AddMotion
        //
        // The patient opens its mouth and its eyes start following the target
        //
        protected void AddMotion()
        {
            _timer = Game.Instance.GetManager<ITimerManager>();

            _mouthController.MouthAction();
            _timer.AddTimer(_eyeController.LookAtTarget, null, 0.01f, true);
        }

        public void SetPupilsTarget(GameObject target)
        {
            _eyeController.SetTarget(target);
        }

        public void CloseMouth()
        {
            _mouthController.MouthAction();
        }

        public void DeactivateListeners()
        {
            _timer.StopTimer(_eyeController.LookAtTarget);
            _mouthController.Deactivate();
        }
    }
}
