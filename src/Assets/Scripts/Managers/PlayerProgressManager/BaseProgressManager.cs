/*
 * Drives the on-screen progress bar and tool hint for a level. A subclass fills stateData with one
 * icon-and-goal entry per state. UpdateProgress grows the bar toward count over goal, and
 * SetNextState moves to the next entry after a one-second delay. Once the bar empties after a
 * state change, the next tool icon is swapped in and the game page is told which tool to use.
 * While no tool or the wrong tool is held, Update plays a hint every eight seconds. Init must run
 * first and relies on scene objects it finds by name.
 */
using System.Collections.Generic;
using UnityEngine;
using static GameData.Enumerators;

namespace GameCore.Managers 
{
    public class BaseProgressManager : IManager, IPlayerProgressManager
    {
        /// <summary>
        /// _currentProgress counts actions in the current state, _maxProgress is that state's goal,
        /// and _currentState indexes stateData.
        /// </summary>
        private int _currentProgress;
        private int _maxProgress;
        private int _currentState;
        
        /// <summary>
        /// Bar scale change per second; a full fill from 0 to 1 takes about a third of a second.
        /// </summary>
        private float _barSpeed = 3f;
        private float _valueForMotion;
        
        private bool _isCorrectTool;

        private const string TOOLS_FOLDER = "ToolsIcons/";

        protected List<ProgressData> stateData;

        private Transform _block;
        private Transform _progressView;
        private SpriteRenderer _iconOfTool;
        private ITimerManager _timer;
        private GameObject _targetTool;
        private Animator _iconAnimation;
        /// <summary>
        /// Seconds since the last hint while the correct tool was not held; compared against
        /// _coolDownTimer in Update.
        /// </summary>
        private float _currentTime;
        private float _coolDownTimer = 8f;

        private IGamepageFunctionality _gamepage;

        public bool IsInited { get; set; }

        public void Init()
        {
            // Expects the path Game/ProgressBarHolder/ProgressBar with progressIconBg/Icon and
            // progressBar_value beneath it; a missing object makes these lookups throw.
            Transform game = GameObject.Find("Game").transform;

            _block = game.Find("ProgressBarHolder").Find("ProgressBar");
            Transform iconHolder = _block.Find("progressIconBg");
            _iconOfTool = iconHolder.Find("Icon").GetComponent<SpriteRenderer>();

            _progressView = _block.Find("progressBar_value");

            stateData = new List<ProgressData>();
            // The base version adds nothing, so the stateData[0] reads below work only in a
            // subclass that fills the list.
            ActivateGameStates();
            
            _iconOfTool.sprite = Resources.Load<Sprite>(TOOLS_FOLDER + stateData[_currentState].IconPath);
            _maxProgress = stateData[_currentState].Goal;

            _timer = GameApp.Game.Instance.GetManager<ITimerManager>();

            _iconAnimation = iconHolder.GetComponent<Animator>();
            
            IsInited = true;
        }

        public void Update()
        {
            // Time accrues only while the held tool is not the expected one.
            if (!_isCorrectTool)
            {
                _currentTime += Time.deltaTime;
            }

            if (_coolDownTimer < _currentTime)
            {
                // States with an empty icon path have no tool to hint at.
                if (stateData[_currentState].IconPath == string.Empty)
                {
                    return;
                }
                
                if (_iconAnimation != null)
                {
                   C_Audio.f_PlayOneShot(7);
                   _iconAnimation.SetTrigger("PlayAnim");

                    // Subtracting rather than zeroing keeps the hint on an eight-second rhythm.
                    _currentTime -= _coolDownTimer;
                }
            }
        }

        public void UpdateProgress()
        {
            _currentProgress++;
         
            ReDrawProgress();
        }

        private void ReDrawProgress()
        {
            // Extra actions past the goal keep the bar full. Otherwise, for example, 153 of 306
            // gives 0.5.
            if (_currentProgress > _maxProgress)
            {
                _valueForMotion = 1;
            }   
            else
            {
                _valueForMotion =
                    ((float) _currentProgress / _maxProgress);
            }
            
            // Restarting the repeating timer keeps a single motion callback running toward the
            // newest target.
            _timer.StopTimer(ProgressMotion);
            _timer.AddTimer(ProgressMotion, null, 0.01f, true);
        }

        public void SetNextState()
        {
            // A second call within the one-second delay replaces the pending change instead of
            // stacking another.
            _timer.StopTimer(ChangeStateTimer);
            _timer.AddTimer(ChangeStateTimer, null, 1f, false);
        }

        private void ChangeStateTimer(object obj)
        {
            // The count resets even on the last state, where the method then stops without
            // redrawing.
            _currentProgress = 0;

            if (_currentState + 1 >= stateData.Count)
            {
                return;
            }

            _currentState++;
            
            // With progress at zero, the target becomes 0 and the bar shrinks to empty;
            // ProgressMotion then swaps in the new icon.
            ReDrawProgress();

            // At state 1 the icon is also set immediately, without waiting for the bar to empty.
            if (_currentState == 1) 
            {
                _iconOfTool.sprite = Resources.Load<Sprite>(TOOLS_FOLDER + stateData[_currentState].IconPath);
            }
            
            // Setting the goal after the redraw is harmless, since zero progress gives a target of
            // 0 for any goal.
            _maxProgress = stateData[_currentState].Goal;
            
        }

        protected virtual void ActivateGameStates()
        {
            
        }

        private void ProgressMotion(object obj)
        {
            _progressView.localScale = Vector3.MoveTowards(_progressView.localScale,
                new Vector3(_valueForMotion, 1f, 1f), Time.deltaTime * _barSpeed);

            // A zero target only follows the reset in ChangeStateTimer, because UpdateProgress
            // increments before redrawing. So reaching zero is the point at which the new state's
            // tool is shown.
            if (_valueForMotion != 0)
            {
                // Snap to the target once within 0.01, then stop the timer.
                if (_progressView.localScale.x >= (_valueForMotion - 0.01))
                {
                    _progressView.localScale = new Vector3(_valueForMotion, 1f, 1f);
                    
                    _timer.StopTimer(ProgressMotion);
                }
            }
            else
            {
                if (_progressView.localScale.x <= (_valueForMotion + 0.01))
                {
                    if (_gamepage == null)
                    {
                        _gamepage =  GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage () as IGamepageFunctionality;

                    }

                    _progressView.localScale = new Vector3(_valueForMotion, 1f, 1f);
                    _timer.StopTimer(ProgressMotion);
                    _iconOfTool.sprite = Resources.Load<Sprite>(TOOLS_FOLDER + stateData[_currentState].IconPath);
                    _gamepage.SetToolUsage(stateData[_currentState].IconPath);
                    // Setting the timer to the full cooldown makes the hint fire on the next frame
                    // unless the right tool is held.
                    _currentTime = _coolDownTimer;
                }

            }
        }

        public virtual void DeactivateListeners()
        {
        }

        /// <summary>
        /// Compares the object's name with the current state's icon path. A non-null object
        /// restarts the hint timer; null keeps the time gathered so far and lets it keep counting.
        /// </summary>
        public void SetTargetObject(GameObject obj)
        {
            _targetTool = obj;

            if (obj == null)
            {
                _isCorrectTool = false;
            }
            else if (obj.name == stateData[_currentState].IconPath)
            {
                _isCorrectTool = true;
                _currentTime = 0;
            }
            else
            {
                _isCorrectTool = false;
                _currentTime = 0;
            }
        }

        public void Deactivate()
        {
            IsInited = false;
        }
    }

    public class CrocodileProgressManager: BaseProgressManager
    {
        /// <summary>
        /// Each entry pairs a tool icon name under ToolsIcons/ with the action count that fills the
        /// bar. Entries with an empty name and goal 1 are states with no tool hint.
        /// </summary>
        protected override void ActivateGameStates()
        {
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("Toothbrush", 306));
            stateData.Add(new ProgressData("Pincet", 3));
            stateData.Add(new ProgressData("Zond", 9));
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("AirToolDragger", 1));
            stateData.Add(new ProgressData("Bormachine", 306));
            stateData.Add(new ProgressData("PlombaTool", 9));
            stateData.Add(new ProgressData("LaserTool", 306));
            stateData.Add(new ProgressData("", 1));
        }
    }

    public class GippoProgressManager : BaseProgressManager
    {

        /// <summary>
        /// The goals match the step constants in GippoGameplayManager.
        /// </summary>
        protected override void ActivateGameStates()
        {
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("Toothbrush_Gippo", 306));
            stateData.Add(new ProgressData("Ultraviolettool", 306));
            stateData.Add(new ProgressData("StoneTool", 306));
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("XrayScreen", 1));
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("Syringe", 19));
            stateData.Add(new ProgressData("Knife", 4));
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("Tampon", 160));
            stateData.Add(new ProgressData("Spray", 125));
            stateData.Add(new ProgressData("", 1));
        }
    }
    
    public class GorillaProgressManager : BaseProgressManager
    {
        protected override void ActivateGameStates()
        {
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("Pincet",  3)); 
            stateData.Add(new ProgressData("Toothbrush_Gorilla", 306));
            stateData.Add(new ProgressData("",  1)); 
            stateData.Add(new ProgressData("Ultraviolettool", 306));
            stateData.Add(new ProgressData("StoneTool", 306));
            stateData.Add(new ProgressData("",  1)); 
            stateData.Add(new ProgressData("Breckets",  12));
            stateData.Add(new ProgressData("",  1));
        }
    }
    
    public class LionProgressManager : BaseProgressManager
    {
        protected override void ActivateGameStates()
        {
            stateData.Add(new ProgressData("", 1));
            stateData.Add(new ProgressData("Pincet",  3)); 
            stateData.Add(new ProgressData("Toothbrush_Lion", 306));
            stateData.Add(new ProgressData("",  1)); 
            stateData.Add(new ProgressData("Syringe", 64));
            stateData.Add(new ProgressData("DentClip",  8)); 
            stateData.Add(new ProgressData("",  1)); 
            stateData.Add(new ProgressData("NewTooth",  4));
            stateData.Add(new ProgressData("GelBottle",  2));
            stateData.Add(new ProgressData("PolishingMachine",  502));
            stateData.Add(new ProgressData("",  1)); 
        }
    }

   
}
