/*
 * Runs the page of a patient scene. Init finds the Game object, hides its Effect child, builds a
 * CameraFollow for the main camera and asks the subclass for its gameplay controller, so Init must
 * run before Show, Update or any callback. Show activates the page and starts gameplay, and Update
 * moves the camera each frame. Tools and progress code call back through the gamepage interface,
 * which mostly forwards to the controller. A phase end reaches the subclass only after
 * SetReadyToChangeState(true) has armed it.
 */
using GameApp;
using GameCore;
using GameCore.Managers;
using UnityEngine;

namespace GameUI
{
    //
    // BaseGamepage
    //
    // Page of a clinic scene, shared by the four patients
    //
    public abstract class BaseGamepage : IUIElement, IGamepageFunctionality, IButtonHandler, ICameraFollowFunctionality
    {
        /// <summary>
        /// Passed to CameraFollow as its maximum camera position.
        /// </summary>
        private const float MAX_CAMERA_POSITION = 15.2f;
        private const string BACK_BUTTON = "BackButton";

        protected GameObject _selfPage;
        protected BaseGameplayController _gameplayController;
        protected ITimerManager _timer;

        private CameraFollow _cameraFollow;
        private GameObject _effect;
        /// <summary>
        /// Gate for PhaseEnded: set by SetReadyToChangeState and cleared when a phase end is
        /// accepted, so each arming lets one phase end through.
        /// </summary>
        private bool _isReadyToChangeState;

        public void Init()
        {
            _selfPage = GameObject.Find("Game");
            _timer = Game.Instance.GetManager<ITimerManager>();

            // The Game object needs a child named Effect; if it is missing, Find returns null and
            // reading gameObject throws.
            _effect = _selfPage.transform.Find("Effect").gameObject;
            _effect.SetActive(false);

            _cameraFollow = new CameraFollow(Camera.main.transform, MAX_CAMERA_POSITION, _timer);
            // Created last so the subclass gets the found page transform; each subclass keeps its
            // own typed reference to the controller it returns.
            _gameplayController = CreateGameplayController(_selfPage.transform);
        }

        protected abstract BaseGameplayController CreateGameplayController(Transform gamePage);

        // sound of the patient's pleasure
        protected virtual int KaifSound
        {
            get { return 22; }
        }

        // hands the end of a part to the gameplay controller
        protected abstract void PartPassed(int part);

        public void Show()
        {
            _selfPage.SetActive(true);
            _gameplayController.StartGameplay();
        }

        public void Hide()
        {
            // Only the camera follow is released; the page object stays active.
            _cameraFollow.Dispose();
        }

        public void Update()
        {
            _cameraFollow.UpdateFollow();
        }

        #region IGamepageFunctionality

        public void PlayerProgressUpdated(bool isUpdated)
        {
            if (isUpdated)
            {
                // A false update is ignored, so only real progress plays the sound.
                C_Audio.f_PlayOneShot(KaifSound);
            }
        }

        public void SetReadyToChangeState(bool isReady)
        {
            _isReadyToChangeState = isReady;
        }

        //
        // PhaseEnded
        //
        // The end of a part runs once, when the part is ready
        //
        public void PhaseEnded(int phase)
        {
            if (!_isReadyToChangeState)
            {
                return;
            }

            // Cleared before PartPassed, so a second PhaseEnded, even one raised while the part is
            // handled, returns early until the gate is armed again.
            _isReadyToChangeState = false;
            PartPassed(phase);
        }

        public void PlayEffect(Vector3 position)
        {
            _effect.transform.position = position;
            // Switching the effect off and then on makes its enable-time behaviour run again, even
            // if it was still active from an earlier call.
            _effect.SetActive(false);
            _effect.SetActive(true);
            C_Audio.f_PlayOneShotHelper();
        }

        public void BinControll(bool isShow)
        {
            _gameplayController.BinControll(isShow);
        }

        public void SetPupilsTarget(GameObject target)
        {
            _gameplayController.SetPupilsTarget(target);
            Game.Instance.GetManager<IPlayerProgressManager>().SetTargetObject(target);
            // A null target goes as is to the controller and the progress manager, but the camera
            // gets null instead of reading the transform of a missing object.
            _cameraFollow.Follow(target == null ? null : target.transform);
        }

        public void SetToolUsage(string toolName)
        {
            _gameplayController.SetToolUsage(toolName);
        }

        #endregion

        public virtual void ExecuteButton(GameObject button, object data = null)
        {
            // Other buttons do nothing here; the hippo page handles its own button before it calls
            // this.
            if (button.name == BACK_BUTTON)
            {
                C_Audio.f_PlayOneShot(11);
                _gameplayController.LoadChooseLevel();
            }
        }

        #region ICameraFollowFunctionality

        public bool IsScrollingNow()
        {
            return _cameraFollow.IsScrollingNow();
        }

        public bool IsFollowing()
        {
            return _cameraFollow.GetMovableStatus();
        }

        public void SwitchFollowPossibility()
        {
            _cameraFollow.FollowSwitcher();
        }

        #endregion
    }
}
