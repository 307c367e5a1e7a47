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
    public class BaseGamepage : IUIElement, IGamepageFunctionality, IButtonHandler, ICameraFollowFunctionality
    {
        private const float MAX_CAMERA_POSITION = 15.2f;
        private const float KAIF_COOLDOWN = 2f;
        private const string BACK_BUTTON = "BackButton";

        protected GameObject _selfPage;
        protected BaseGameplayController _gameplayController;
        protected ITimerManager _timer;

        private CameraFollow _cameraFollow;
        private GameObject _effect;
        private bool _isReadyToChangeState;
        private int _partsPassed;
        private float _kaifTime = -KAIF_COOLDOWN;

        public void Init()
        {
            _selfPage = GameObject.Find("Game");
            _timer = Game.Instance.GetManager<ITimerManager>();

            _effect = _selfPage.transform.Find("Effect").gameObject;
            _effect.SetActive(false);

            _cameraFollow = new CameraFollow(Camera.main.transform, MAX_CAMERA_POSITION, _timer);
            _gameplayController = CreateGameplayController(_selfPage.transform);
        }

        protected virtual BaseGameplayController CreateGameplayController(Transform gamePage)
        {
            return new BaseGameplayController(gamePage);
        }

        // sound of the patient's pleasure
        protected virtual int KaifSound
        {
            get { return 22; }
        }

        // hands the end of a part to the gameplay controller
        protected virtual void PartPassed(int part)
        {
        }

        public void Show()
        {
            _selfPage.SetActive(true);
            _gameplayController.StartGameplay();
        }

        public void Hide()
        {
            _cameraFollow.Dispose();
        }

        public void Update()
        {
            _cameraFollow.UpdateFollow();
        }

        #region IGamepageFunctionality

        public void PlayerProgressUpdated(bool isUpdated)
        {
            if (!isUpdated || Time.time - _kaifTime < KAIF_COOLDOWN)
            {
                return;
            }

            _kaifTime = Time.time;
            C_Audio.f_PlayOneShot(KaifSound);
        }

        public void SetReadyToChangeState(bool isReady)
        {
            _isReadyToChangeState = isReady;
        }

        //
        // PhaseEnded
        //
        // The end of the next part runs once, when the part is ready
        //
        public void PhaseEnded(int phase)
        {
            if (!_isReadyToChangeState || phase != _partsPassed + 1)
            {
                return;
            }

            _isReadyToChangeState = false;
            _partsPassed = phase;
            PartPassed(phase);
        }

        public void PlayEffect(Vector3 position)
        {
            _effect.transform.position = position;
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
            _cameraFollow.Follow(target == null ? null : target.transform);
        }

        public void SetToolUsage(string toolName)
        {
            _gameplayController.SetToolUsage(toolName);
        }

        #endregion

        public virtual void ExecuteButton(GameObject button, object data = null)
        {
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
