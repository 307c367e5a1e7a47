using System.Collections.Generic;
using GameApp;
using GameCore.Managers;
using GameData;
using UnityEngine;
using static GameData.Enumerators;

namespace GameUI
{
    public class BaseGameplayController
    {
        protected BaseAnimalController _animal;
        protected GameObject _bin;
        protected GameObject _largeCharacter;
        protected ITimerManager _timer;
        protected GameObjectMover _mover;
        protected IAnimationController _animController;
        protected IPlayerProgressManager _progress;

        public BaseGameplayController() { }

        public BaseGameplayController(Transform gamePage)
        {
            _timer = Game.Instance.GetManager<ITimerManager>();
            _progress = Game.Instance.GetManager<IPlayerProgressManager>();
            _mover = new GameObjectMover();
            _animController = new BaseAnimationController();

            _bin = gamePage.Find("Bin").gameObject;
            _largeCharacter = gamePage.Find("LargeCharacter").gameObject;
        }

        //
        // StartGameplay
        //
        // Called by the page once the controller is built
        //
        public void StartGameplay()
        {
            MakeFirstAction();
        }

        protected virtual void MakeFirstAction()
        {
        }

        //
        // SetObjectsToStartPositions
        //
        // Hide objects at their start positions
        //
        protected void SetObjectsToStartPositions(List<GameObject> objects)
        {
            foreach (var obj in objects)
            {
                obj.transform.localPosition = PositionHolder.GetGameObjectPositions(obj.name, true);
                obj.SetActive(false);
            }
        }

        #region Tables

        //пациент оживает, первый стол поднимается снизу
        protected void ShowFirstTable(GameObject table, params string[] animators)
        {
            foreach (string animator in animators)
            {
                _animController.AddAnimators(new Animator[] { _largeCharacter.transform.Find(animator).GetComponent<Animator>() });
            }
            _animController.StartPlayAnim();

            C_Audio.f_PlayOneShot(5);

            _timer.AddTimer(SetTableToGamePosition, new object[] { table }, 0.01f, true);
        }

        //стол из параметров поднимается снизу
        protected void SetTableToGamePosition(object[] obj)
        {
            var table = (GameObject)obj[0];

            if (!table.activeInHierarchy)
            {
                table.SetActive(true);
            }

            if (_mover.ShowObjectBottomToTop(table.transform))
            {
                _timer.StopTimer(SetTableToGamePosition);
                TableArrived(table);
            }
        }

        //стол из параметров уходит вниз
        protected void SetTableToStartPosition(object[] obj)
        {
            var table = (GameObject)obj[0];

            if (_mover.HideObjectTopToBottom(table.transform))
            {
                _timer.StopTimer(SetTableToStartPosition);

                table.SetActive(false);
            }
        }

        //использованный стол уходит, следующий приходит
        protected void ChangeTables(GameObject usedTable, GameObject nextTable)
        {
            C_Audio.f_PlayOneShot(6);
            _timer.AddTimer(SetTableToStartPosition, new object[] { usedTable }, 0.01f, true);

            if (nextTable != null)
            {
                _timer.AddTimer(SetTableToGamePosition, new object[] { nextTable }, 0.01f, true);
                C_Audio.f_PlayOneShot(5, 0.3f);
            }
        }

        protected virtual void TableArrived(GameObject table)
        {
        }

        #endregion

        #region Bin

        public void BinControll(bool isShow)
        {
            _timer.StopTimer(SetBinToGamePosition);
            _timer.StopTimer(SetBinToStartPosition);
            _timer.AddTimer(isShow ? (OnTimerHandler)SetBinToGamePosition : SetBinToStartPosition, null, 0.01f, true);
        }

        protected void SetBinToGamePosition(object obj)
        {
            if (!_bin.activeInHierarchy)
            {
                _bin.SetActive(true);
            }

            if (_mover.ShowObjectLeftToRight(_bin.transform))
            {
                _timer.StopTimer(SetBinToGamePosition);
            }
        }

        protected void SetBinToStartPosition(object obj)
        {
            if (_mover.HideObjectRightToLeft(_bin.transform))
            {
                _timer.StopTimer(SetBinToStartPosition);
                _bin.GetComponent<BinComponent>().ClearBinHolderPositionData();
                _bin.SetActive(false);
            }
        }

        #endregion

        #region End of treatment

        //последний стол уходит, пациент закрывает рот
        protected void FinishLastPart(GameObject lastTable)
        {
            ChangeTables(lastTable, null);

            _animController.StopPlayAnim();
            _timer.AddTimer(CloseMouth, null, 1f, false);
        }

        protected void CloseMouth(object obj)
        {
            _animal.CloseMouth();
            _timer.AddTimer(FinishTreatment, null, 1f, false);
        }

        void FinishTreatment(object obj)
        {
            var gamePage = Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
            gamePage.PlayEffect(_largeCharacter.transform.position);
            C_Audio.f_PlayOneShot(13);

            Game.Instance.GetManager<IPlayerManager>().HealAnimal();
            _timer.AddTimer(ReturnToChooseLevel, null, 2f, false);
        }

        void ReturnToChooseLevel(object obj)
        {
            LoadChooseLevel();
        }

        //
        // LoadChooseLevel
        //
        // Leave the clinic: no timer of it acts on the next scene
        //
        public void LoadChooseLevel()
        {
            DeactivateListeners();
            _animController.StopPlayAnim();
            _timer.StopAllTimers();
            Game.Instance.GetManager<ISceneManager>().StartLoadingNewScene(GameScene._1_CHOOSE_LEVEL);
        }

        #endregion

        public void SetPupilsTarget(GameObject target)
        {
            _animal.SetPupilsTarget(target);
        }

        public virtual void DeactivateListeners()
        {
            _animal.DeactivateListeners();
            _progress.DeactivateListeners();
        }

        public virtual void SetToolUsage(string toolPhase)
        {
        }
    }
}
