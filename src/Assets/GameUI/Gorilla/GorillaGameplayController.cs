using System.Collections.Generic;
using UnityEngine;

namespace GameUI
{
    /// <summary>
    /// Runs the gorilla scene's three parts, one per table. Each *PartPassed handler locks the
    /// part's tools, waits 0.5 s, then swaps or finishes tables.
    /// </summary>
    public class GorillaGameplayController : BaseGameplayController
    {
        GameObject _firstTable;
        GameObject _secondTable;
        GameObject _thirdTable;

        PincetComponent _pincet;
        BrushComponent _toothbrush;
        UltravioletComponent _ultraviolet;
        StoneToolComponent _stoneTool;
        BrecketComponent _breckets;

        public GorillaGameplayController(Transform gamePage):base(gamePage)
        {
            // the gorilla has the lion's body: body, eyes and mouth
            _animal = new LionController();
            _animal.Init(gamePage);

            _firstTable = gamePage.Find("Table_First").gameObject;
            _secondTable = gamePage.Find("Table_Second").gameObject;
            _thirdTable = gamePage.Find("Table_Third").gameObject;

            _pincet = _firstTable.transform.Find("Pincet").GetComponent<PincetComponent>();
            _toothbrush = _firstTable.transform.Find("Toothbrush_Gorilla/ToothbrashPointer").GetComponent<BrushComponent>();
            _ultraviolet = _secondTable.transform.Find("Ultraviolettool/UltravioletPointer").GetComponent<UltravioletComponent>();
            // The pointer child here is "StoneToolPointer", so the path must follow this scene's
            // hierarchy rather than the hippo's.
            _stoneTool = _secondTable.transform.Find("StoneTool/StoneToolPointer").GetComponent<StoneToolComponent>();
            _breckets = _thirdTable.transform.Find("Breckets").GetComponent<BrecketComponent>();

            // There is no X-ray here, so only the three tables and the bin start hidden.
            SetObjectsToStartPositions(new List<GameObject> { _firstTable, _secondTable, _thirdTable, _bin });
        }

        protected override void MakeFirstAction()
        {
            _timer.AddTimer(ShowFirstTableTimerStarter, null, 0.8f, false);
        }

        #region Get To Start Position

        void ShowFirstTableTimerStarter(object obj)
        {
            ShowFirstTable(_firstTable, "Head/Eyes", "Body");
        }

        // each table comes with its first tool
        protected override void TableArrived(GameObject table)
        {
            _progress.SetNextState();
        }

        #endregion

        #region Parts management

        public void FirstPartPassed(bool data)
        {
            _toothbrush.transform.parent.GetComponent<DragHandler>().isDragActive = false;
            // The pincet carries its DragHandler itself, while the toothbrush's is on the
            // pointer's parent.
            _pincet.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(FirstPartAction, null, 0.5f, false);
        }

        void FirstPartAction(object obj)
        {
            // Only this part sends the bin back, together with the table swap.
            _timer.AddTimer(SetBinToStartPosition, null, 0.01f, true);
            ChangeTables(_firstTable, _secondTable);
        }

        public void SecondPartPassed(bool data)
        {
            _ultraviolet.transform.parent.GetComponent<DragHandler>().isDragActive = false;
            _stoneTool.transform.parent.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(SecondPartAction, null, 0.5f, false);
        }

        void SecondPartAction(object obj)
        {
            ChangeTables(_secondTable, _thirdTable);
        }

        public void ThirdPartPassed(bool data)
        {
            _breckets.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(ThirdPartAction, null, 0.5f, false);
        }

        void ThirdPartAction(object obj)
        {
            FinishLastPart(_thirdTable);
        }

        #endregion

        public override void SetToolUsage(string toolPhase)
        {
            switch (toolPhase)
            {
                case "Pincet":
                    // Stops any periodic sound before the pincet, the first tool, is used.
                    C_Audio.f_StopPeriod();
                    _pincet.IsUsable = true;
                    break;
                case "Toothbrush_Gorilla":
                    _toothbrush.IsUsable = true;
                    C_Audio.f_SetPeriod(12, 0.61f);
                    break;
                case "Ultraviolettool":
                    _ultraviolet.IsUsable = true;
                    // Same indices as the hippo's teeth set, but a new list is built on each call.
                    C_OutSides.mc_this.f_Show(new List<int>() { 0, 1, 2 });
                    break;
                case "StoneTool":
                    _stoneTool.IsUsable = true;
                    break;
                case "Breckets":
                    _breckets.IsUsable = true;
                    break;
            }
        }
    }
}
