using System.Collections.Generic;
using UnityEngine;

namespace GameUI
{
    /// <summary>
    /// Runs the hippo scene's five parts. Each *PartPassed handler locks that part's tools, waits
    /// 0.5 s, then moves the tables. The X-ray machine and its screen stand in for a table in the
    /// second part.
    /// </summary>
    public class GippoGameplayController : BaseGameplayController
    {
        /// <summary>
        /// Indices passed to C_OutSides.f_Show whenever one of the first table's three tools
        /// becomes usable.
        /// </summary>
        static readonly List<int> TEETH_OUTSIDES = new List<int>() { 0, 1, 2 };

        GameObject _firstTable;
        GameObject _secondTable;
        GameObject _thirdTable;
        GameObject _fourthTable;
        GameObject _xRay;
        GameObject _xRayScreen;

        //FirstTable
        BrushComponent _toothbrush;
        UltravioletComponent _ultraviolet;
        StoneToolComponent _stoneTool;

        //SecondTable
        SyringeComponent _syringe;

        //ThirdTable
        KnifeComponent _knife;

        //FourthTable
        SprayComponent _spray;

        public GippoGameplayController(Transform gamePage) : base(gamePage)
        {
            _animal = new LionController();
            _animal.Init(gamePage);

            _firstTable = gamePage.Find("Table_First").gameObject;
            _secondTable = gamePage.Find("Table_Second").gameObject;
            _thirdTable = gamePage.Find("Table_Third").gameObject;
            _fourthTable = gamePage.Find("Table_Fourth").gameObject;
            _xRay = gamePage.Find("Xray").gameObject;
            _xRayScreen = gamePage.Find("XrayScreen").gameObject;

            _toothbrush = _firstTable.transform.Find("Toothbrush_Gippo/ToothbrashPointer").GetComponent<BrushComponent>();
            _ultraviolet = _firstTable.transform.Find("Ultraviolettool/UltravioletPointer").GetComponent<UltravioletComponent>();
            _stoneTool = _firstTable.transform.Find("StoneTool/StonePointer").GetComponent<StoneToolComponent>();
            _syringe = _secondTable.transform.Find("Syringe/SyringePointer").GetComponent<SyringeComponent>();
            _knife = _thirdTable.transform.Find("Knife").GetComponent<KnifeComponent>();
            _spray = _fourthTable.transform.Find("Spray").GetComponent<SprayComponent>();

            // Holds every object this class later shows or hides, including _bin from the base
            // class.
            SetObjectsToStartPositions(new List<GameObject>() { _firstTable, _secondTable, _thirdTable, _fourthTable, _xRay, _xRayScreen, _bin });
        }

        protected override void MakeFirstAction()
        {
            // The last AddTimer argument marks a repeating timer. The 0.01 s ones below keep
            // ticking until they call StopTimer on themselves; the false ones fire once.
            _timer.AddTimer(ShowFirstTableTimerStarter, null, 0.8f, false);
        }

        #region Get To Start Position

        void ShowFirstTableTimerStarter(object obj)
        {
            ShowFirstTable(_firstTable, "Head/Brows", "Head/Eyes", "Body");
        }

        // the knife's icon comes with the end of the injection
        protected override void TableArrived(GameObject table)
        {
            if (table != _thirdTable)
            {
                _progress.SetNextState();
            }
        }

        /// <summary>
        /// Ticks every 0.01 s. The sound and activation happen only on the first tick, because the
        /// object is active after that. If _xRay was already active, no sound plays.
        /// </summary>
        void SetXrayToGamePosition(object obj)
        {
            if (!_xRay.activeInHierarchy)
            {
                C_Audio.f_PlayOneShot(35);
                _xRay.SetActive(true);
            }

            if (_mover.ShowObjectTopToBottom(_xRay.transform))
            {
                _timer.StopTimer(SetXrayToGamePosition);

                // No table arrives in this part, so the X-ray's own arrival advances progress, and
                // only once because the timer is stopped first.
                _progress.SetNextState();
            }
        }

        /// <summary>
        /// Works like SetXrayToGamePosition but without sound and without advancing progress.
        /// </summary>
        void SetXrayScreenToGamePosition(object obj)
        {
            if (!_xRayScreen.activeInHierarchy)
            {
                _xRayScreen.SetActive(true);
            }

            if (_mover.ShowObjectTopToBottom(_xRayScreen.transform))
            {
                _timer.StopTimer(SetXrayScreenToGamePosition);
            }
        }

        void SetXrayToStartPosition(object obj)
        {
            // Stepped into a variable before the condition. Inline after &&, the screen would not
            // move until the X-ray had finished rising.
            bool isScreenHidden = _mover.HideObjectBottomToTop(_xRayScreen.transform);

            // Both are deactivated only on the tick where both have finished hiding.
            if (_mover.HideObjectBottomToTop(_xRay.transform) && isScreenHidden)
            {
                _timer.StopTimer(SetXrayToStartPosition);

                _xRay.SetActive(false);
                _xRayScreen.SetActive(false);
            }
        }

        #endregion

        // the X-ray machine was tapped: its screen comes down to be laid on the patient
        public void ShowXrayScreen()
        {
            _timer.AddTimer(SetXrayScreenToGamePosition, null, 0.01f, true);
        }

        #region Parts management

        public void FirstPartPassed()
        {
            // The DragHandler sits on the pointer's parent, so dragging is turned off there. The
            // tools stay locked through the 0.5 s wait and the table hiding.
            _toothbrush.transform.parent.GetComponent<DragHandler>().isDragActive = false;
            _ultraviolet.transform.parent.GetComponent<DragHandler>().isDragActive = false;
            _stoneTool.transform.parent.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(FirstPartAction, null, 0.5f, false);
        }

        void FirstPartAction(object obj)
        {
            C_Audio.f_PlayOneShot(6);
            _timer.AddTimer(SetTableToStartPosition, new object[] { _firstTable }, 0.01f, true);
            // Hiding the first table and lowering the X-ray run at the same time.
            _timer.AddTimer(SetXrayToGamePosition, null, 0.01f, true);
        }

        public void SecondPartPassed()
        {
            // No tool is locked here, because this part's objects are the X-ray machine and
            // screen, not draggable tools.
            _timer.AddTimer(SecondPartAction, null, 0.5f, false);
        }

        void SecondPartAction(object obj)
        {
            // The X-ray and screen rise while the second table comes in.
            _timer.AddTimer(SetXrayToStartPosition, null, 0.01f, true);
            _timer.AddTimer(SetTableToGamePosition, new object[] { _secondTable }, 0.01f, true);
            // The delayed overload plays on au_sound2 after 0.3 s, and only once that source is
            // silent.
            C_Audio.f_PlayOneShot(5, 0.3f);
        }

        public void ThirdPartPassed()
        {
            _syringe.transform.parent.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(ThirdPartAction, null, 0.5f, false);
        }

        void ThirdPartAction(object obj)
        {
            ChangeTables(_secondTable, _thirdTable);
        }

        public void FourthPartPassed()
        {
            _knife.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(FourthPartAction, null, 0.5f, false);
        }

        void FourthPartAction(object obj)
        {
            ChangeTables(_thirdTable, _fourthTable);
        }

        public void FifthPartPassed()
        {
            _spray.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(FifthPartAction, null, 0.5f, false);
        }

        void FifthPartAction(object obj)
        {
            FinishLastPart(_fourthTable);
        }

        #endregion

        /// <summary>
        /// The phase strings match the tool object names used in the Find paths above. Any unknown
        /// phase does nothing.
        /// </summary>
        public override void SetToolUsage(string toolPhase)
        {
            switch (toolPhase)
            {
                case "Toothbrush_Gippo":
                    _toothbrush.IsUsable = true;
                    C_Audio.f_SetPeriod(12, 0.61f);
                    C_OutSides.mc_this.f_Show(TEETH_OUTSIDES);
                    break;
                case "Ultraviolettool":
                    _ultraviolet.IsUsable = true;
                    C_OutSides.mc_this.f_Show(TEETH_OUTSIDES);
                    break;
                case "StoneTool":
                    _stoneTool.IsUsable = true;
                    C_OutSides.mc_this.f_Show(TEETH_OUTSIDES);
                    break;
                case "Syringe":
                    // Stops the toothbrush's periodic sound, which is still selected from the
                    // first table.
                    C_Audio.f_StopPeriod();
                    _syringe.IsUsable = true;
                    break;
                case "Knife":
                    _knife.IsUsable = true;
                    break;
                case "Tampon":
                    // Tampon has no component field in this class; only its periodic sound is
                    // selected.
                    C_Audio.f_SetPeriod(38, 1f);
                    break;
                case "Spray":
                    _spray.IsUsable = true;
                    C_Audio.f_SetPeriod(37, 1f);
                    break;
            }
        }
    }
}
