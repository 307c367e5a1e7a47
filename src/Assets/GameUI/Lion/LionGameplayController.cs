/*
 * Runs the lion level as four tables of tools shown one after another, together with a bin. The
 * constructor finds every table and tool under the game page by path. SetToolUsage turns a tool on
 * when its phase name arrives. When a part is passed, its tools stop dragging, and after a 0.5
 * delay the current table is swapped for the next. The fourth part ends the level through
 * FinishLastPart instead of a swap.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameUI
{
    public class LionGameplayController : BaseGameplayController
    {
        GameObject _firstTable;
        GameObject _secondTable;
        GameObject _thirdTable;
        GameObject _fourthTable;

        PincetComponent _pincet;
        BrushComponent _toothbrush;
        SyringeComponent _syringe;
        DentClipComponent _dentClip;
        List<TeethComponent> _newTeeth;
        CreamTubeComponent _creamTube;
        PolishingMachineComponent _polishingMachine;

        public LionGameplayController(Transform gamePage):base(gamePage)
        {
            _animal = new LionController();
            _animal.Init(gamePage);

            _firstTable = gamePage.Find("Table_First").gameObject;
            _secondTable = gamePage.Find("Table_Second").gameObject;
            _thirdTable = gamePage.Find("Table_Third").gameObject;
            _fourthTable = gamePage.Find("Table_Fourth").gameObject;

            // Each Find path must exist in the scene, because Find returns null for a missing
            // child and the GetComponent call after it then throws.
            _pincet = _firstTable.transform.Find("Pincet").GetComponent<PincetComponent>();
            _toothbrush = _firstTable.transform.Find("Toothbrush_Lion/ToothbrashPointer").GetComponent<BrushComponent>();
            _syringe = _secondTable.transform.Find("Syringe/SyringePointer").GetComponent<SyringeComponent>();
            _dentClip = _secondTable.transform.Find("DentClip/CollisionObject").GetComponent<DentClipComponent>();
            _creamTube = _fourthTable.transform.Find("GelBottle").GetComponent<CreamTubeComponent>();
            _polishingMachine = _fourthTable.transform.Find("PolishingMachine").GetComponent<PolishingMachineComponent>();

            //на третьем столе только новые зубы
            _newTeeth = new List<TeethComponent>();
            // Every child of the third table must have a SetObj child with a TeethComponent, so a
            // table with three children gives three entries.
            for (int i = 0; i < _thirdTable.transform.childCount; i++)
            {
                _newTeeth.Add(_thirdTable.transform.GetChild(i).Find("SetObj").GetComponent<TeethComponent>());
            }

            // _bin comes from the base controller and is put back at its start position along with
            // the four tables.
            SetObjectsToStartPositions(new List<GameObject> { _firstTable, _secondTable, _thirdTable, _fourthTable, _bin });
        }

        protected override void MakeFirstAction()
        {
            // The first table is not shown at once but by a timer with delay 0.8 and loop off.
            _timer.AddTimer(ShowFirstTableTimerStarter, null, 0.8f, false);
        }

        #region Get To Start Position

        void ShowFirstTableTimerStarter(object obj)
        {
            ShowFirstTable(_firstTable, "Head/Eyes", "Body");
        }

        // the next tool's icon comes with its table; the third part has no empty state
        protected override void TableArrived(GameObject table)
        {
            if (table != _fourthTable)
            {
                _progress.SetNextState();
            }
        }

        #endregion

        #region Parts management

        public void FirstPartPassed(bool data)
        {
            // The brush's drag handler sits on the parent because BrushComponent lives on a
            // pointer child, while the pincet's drag component is on its own object; the syringe
            // and clip below follow the same parent pattern.
            _toothbrush.transform.parent.GetComponent<DragHandler>().isDragActive = false;
            _pincet.GetComponent<PincetDragComponent>().isDragActive = false;

            _timer.AddTimer(FirstPartAction, null, 0.5f, false);
        }

        void FirstPartAction(object obj)
        {
            ChangeTables(_firstTable, _secondTable);
            // The bin is hidden again after each of the first two swaps; the third part's swap
            // leaves it alone.
            BinControll(false);
        }

        public void SecondPartPassed(bool data)
        {
            _syringe.transform.parent.GetComponent<DragHandler>().isDragActive = false;
            _dentClip.transform.parent.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(SecondPartAction, null, 0.5f, false);
        }

        void SecondPartAction(object obj)
        {
            ChangeTables(_secondTable, _thirdTable);
            BinControll(false);
        }

        public void ThirdPartPassed(bool data)
        {
            _timer.AddTimer(ThirdPartAction, null, 0.5f, false);
        }

        void ThirdPartAction(object obj)
        {
            ChangeTables(_thirdTable, _fourthTable);
        }

        public void FourthPartPassed(bool data)
        {
            // Stops the periodic sound that SetToolUsage started for the polishing machine.
            C_Audio.f_StopPeriod();

            _creamTube.GetComponent<DragHandler>().isDragActive = false;
            _polishingMachine.GetComponent<DragHandler>().isDragActive = false;

            _timer.AddTimer(FourthPartAction, null, 0.5f, false);
        }

        void FourthPartAction(object obj)
        {
            FinishLastPart(_fourthTable);
        }

        #endregion

        /// <summary>
        /// Only the tool whose name matches gets IsUsable, and an unknown name changes nothing;
        /// NewTooth unlocks every tooth on the third table at once.
        /// </summary>
        public override void SetToolUsage(string toolPhase)
        {
            switch (toolPhase)
            {
                case "Pincet":
                    _pincet.IsUsable = true;
                    break;
                case "Toothbrush_Lion":
                    _toothbrush.IsUsable = true;
                    // Sets up the period sound for the brush, which the Syringe case stops; the
                    // polishing machine sets its own, and FourthPartPassed stops that one.
                    C_Audio.f_SetPeriod(12, 0.61f);
                    break;
                case "Syringe":
                    C_Audio.f_StopPeriod();

                    _syringe.IsUsable = true;
                    break;
                case "DentClip":
                    _dentClip.IsUsable = true;
                    break;
                case "NewTooth":
                    foreach (var tooth in _newTeeth)
                    {
                        tooth.IsUsable = true;
                    }
                    break;
                case "GelBottle":
                    _creamTube.IsUsable = true;
                    break;
                case "PolishingMachine":
                    _polishingMachine.IsUsable = true;
                    C_Audio.f_SetPeriod(26, 0.61f);
                    break;
            }
        }
    }
}
