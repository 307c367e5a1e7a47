/*
 * Tracks a dental minigame as an ordered list of phases, with one counter for each kind of treated
 * disease. Each tool hit calls UpdatePlayerProgress, which bumps a counter and reports progress to
 * the player progress manager. When a counter reaches its goal, the call advances both the local
 * phase index and the progress manager's state. CheckFinishingPart then tests three grouped
 * milestones in a fixed order and tells the current game page when each one is done. Init must run
 * first, because it builds the phase list and fetches the progress manager and page.
 */
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public class BaseGameplayManager
    {
        /// <summary>
        /// Index into _gamePhases; it only ever grows, through SetNextGamePhase.
        /// </summary>
        protected int _currentGamePhase;
        protected IPlayerProgressManager _progress;
        protected GamePhases[] _gamePhases;

        public bool IsInited { get; set; }

        public BaseGameplayManager()
        {

        }

        public void Update()
        {
        }

        //
        // GetCurrentGameState
        //
        // Return current state of player
        //
        public GamePhases GetCurrentGameState()
        {
            // An index past the end falls back to the first phase instead of throwing.
            if (_currentGamePhase < _gamePhases.Length)
            {
                return _gamePhases[_currentGamePhase];
            }
            else
            {
                return _gamePhases[0];
            }
        }

        //
        // SetNextGamePhase
        //
        // Go to next player phase
        //
        protected void SetNextGamePhase()
        {
            // Once the last phase is reached, further calls leave the index unchanged, so extra
            // goal hits cannot overrun the array.
            if (_currentGamePhase + 1 < _gamePhases.Length)
            {
                _currentGamePhase++;
            }
        }
    }
}

namespace GameCore.Managers
{
    public class CrocodileGameplayManager : BaseGameplayManager, IManager, IGameplayManager
    {
        #region VARIABLES
        private int _cleanTeethCounter = 0;
        private int _rabbishCounter = 0;
        private int _cariesPart1Counter = 0;
        private int _cariesPart2Counter = 0;
        private int _cariesPart3Counter = 0;
        private int _cariesPart4Counter = 0;

        private bool _isFirstPartPassed;
        private bool _isSecondPartPassed;
        private bool _isThirdPartPassed;
        private bool _isAirSetted;
        #endregion

        #region CONSTANTS
        /// <summary>
        /// Goal counts: 3 hits for rubbish, 9 for the probe-stage caries, and 306 for the
        /// small-step counters (dirt and caries parts 2 and 4).
        /// </summary>
        private const int GOAL_COUNT = 3;
        private const int ZOND_AND_PLOMBA_GOAL = 9;
        private const int SMALL_STEP_GOAL = 306;
        #endregion

        private IGamepageFunctionality _gamePage;        

        public CrocodileGameplayManager()
        {

        }

        #region PUBLIC_METHODS
        //
        // Init
        //
        // Starting initialization of manager
        //
        public void Init()
        {
            // The phase list is built before IsInited is set, so GetCurrentGameState has an array
            // to read once the manager reports itself as ready.
            SetGamePhases();
            IsInited = true;

            _progress = GameApp.Game.Instance.GetManager<IPlayerProgressManager>();
            // The `as` cast yields null if the current page does not implement
            // IGamepageFunctionality.
            _gamePage = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
        }
        #endregion

        #region PRIVATE_METHODS
        private void SetGamePhases()
        {
            this._gamePhases = new GamePhases[]
            {
                GamePhases.TOOTH_BRUSH,
                GamePhases.PINCET,
                GamePhases.ZOND,
                GamePhases.AIR,
                GamePhases.BORMACHINE,
                GamePhases.GEL,
                GamePhases.LASER
            };
        }

        /// <summary>
        /// Each call counts one hit of the given type. The phase advances only when a counter
        /// equals its goal exactly, so hits past the goal (e.g. the 307th dirt hit) never advance
        /// it a second time. The page is notified on every hit for rubbish, caries 1, caries 3 and
        /// air, but only on reaching the goal for the 306-step counters.
        /// </summary>
        public void UpdatePlayerProgress(TypeOfDisease type)
        {
            switch (type)
            {
                case TypeOfDisease.DIRT:
                    _cleanTeethCounter += 1;
                    _progress.UpdateProgress();
                    if (_cleanTeethCounter == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    break;
                case TypeOfDisease.RABBISH:
                    _rabbishCounter += 1;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_rabbishCounter == GOAL_COUNT)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    break;
                case TypeOfDisease.CARIES_PART_1:
                    _cariesPart1Counter += 1;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_cariesPart1Counter == ZOND_AND_PLOMBA_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    break;
                case TypeOfDisease.CARIES_PART_2:
                    _cariesPart2Counter += 1;
                    _progress.UpdateProgress();
                    if (_cariesPart2Counter == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    break;
                case TypeOfDisease.CARIES_PART_3:
                    _cariesPart3Counter += 1;
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    if (_cariesPart3Counter == ZOND_AND_PLOMBA_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    break;
                case TypeOfDisease.AIR_TOOL:
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    // Air needs only one use: the first call advances the phase, and later calls
                    // still report progress but leave the phase unchanged.
                    if (!_isAirSetted)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    _isAirSetted = true;
                    break;
                case TypeOfDisease.CARIES_PART_4:
                    _cariesPart4Counter += 1;
                    _progress.UpdateProgress();
                    if (_cariesPart4Counter == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    break;
            }

            // Runs after every hit, whatever its type, so the milestones are rechecked on every
            // progress update.
            CheckFinishingPart();
        }

        /// <summary>
        /// Milestones are checked strictly in order, and only one is evaluated per call. If the air
        /// tool is used on the same call that completes part one, part two is only recognised on
        /// the next UpdatePlayerProgress.
        /// </summary>
        private void CheckFinishingPart()
        {
            if (!_isFirstPartPassed)
            {
                if (CheckFirstPartStatus())
                {
                    _isFirstPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }
            }
            else if (!_isSecondPartPassed)
            {
                if (CheckSecondPartStatus())
                {
                    _isSecondPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                    // Only the second milestone also reports a phase end, with the number 2.
                    _gamePage.PhaseEnded(2);
                }
            }
            else if (!_isThirdPartPassed)
            {
                if (CheckThirdPartStatus())
                {
                    _isThirdPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }
            }
        }

        private bool CheckFirstPartStatus()
        {
            // Part one needs all three first-stage goals, e.g. 306 dirt, 9 caries-1 and 3 rubbish
            // hits; the >= comparison keeps it true after overshooting.
            if (_cleanTeethCounter >= SMALL_STEP_GOAL && _cariesPart1Counter >= ZOND_AND_PLOMBA_GOAL && _rabbishCounter >= GOAL_COUNT)
            {
                return true;
            }
            return false;
        }

        private bool CheckSecondPartStatus()
        {
            if (_isAirSetted)
            {
                return true;
            }
            return false;
        }

        private bool CheckThirdPartStatus()
        {
            // Part three needs both 306-step counters and the 9-hit caries-3 counter.
            if (_cariesPart2Counter >= SMALL_STEP_GOAL &&
                _cariesPart3Counter >= ZOND_AND_PLOMBA_GOAL &&
                _cariesPart4Counter >= SMALL_STEP_GOAL)
            {
                return true;
            }
            return false;
        }
        #endregion

        public void Deactivate()
        {
            // Only clears the flag; counters, phase index and milestone flags keep their values.
            this.IsInited = false;
        }

        
    }
}
