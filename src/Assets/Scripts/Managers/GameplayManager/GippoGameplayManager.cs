/*
 * Turns each reported tool action into progress for this level. Every handled action bumps the
 * shared progress bar through the progress manager and adds to a counter for its step. When a step
 * reaches its goal, the gameplay phase advances and, for most steps, the progress manager is asked
 * for its next state. After every action, CheckFinishingPart looks at the five parts in order and
 * tells the game page when the current part is complete. Init must run before
 * UpdatePlayerProgress, because the switch calls the progress manager and game page that Init
 * fetches.
 */
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public class GippoGameplayManager : BaseGameplayManager, IManager, IGameplayManager
    {
        #region state

        /// <summary>
        /// Brushing strokes counted from DIRT actions; used both for the phase switch and for the
        /// first part check.
        /// </summary>
        private int _cleanTeethCounter;

        private const int GOAL_COUNT = 3;

        /// <summary>
        /// Per-step targets; each equals the goal of the matching entry in GippoProgressManager, so
        /// the bar is full when the step advances.
        /// </summary>
        private const int KNIFE_GOAL = 4;
        private const int TOOTHBRUSH_STEP_GOAL = 306;
        private const int SMALL_STEP_GOAL = 306;
        private const int SCAR_GOAL = 125;
        private const int TAMPON_GOAL = 160;
        private const int STONES_GOAL = 306;
        private const int SYRINGE_GOAL = 19;
        
        /// <summary>
        /// Set once a step has reached its goal; they keep a step from advancing the phase twice
        /// and feed the part checks.
        /// </summary>
        private bool _isRentgenPassed;
        private bool _isInjectionPassed;
        private bool _isScalpelPassed;
        private bool _isCottonPassed;
        private bool _isScarCured;

        /// <summary>
        /// Record which parts CheckFinishingPart has already reported, so each part signals the
        /// game page once.
        /// </summary>
        private bool _isFirstPartPassed;
        private bool _isSecondPartPassed;
        private bool _isThirdPartPassed;
        private bool _isFourthPartPassed;
        private bool _isFifthPartPassed;
        
        private int _scalpel;
        private int _scar;
        private int _tampon;
        private int _syringe;
        private int _toothStoneCleaned;
        private int _cleaningProcedure;

        #endregion

        private IGamepageFunctionality _gamePage;

        /// <summary>
        /// The page is whatever UI page is current at this moment, cast with as, so it is null if
        /// that page does not implement IGamepageFunctionality.
        /// </summary>
        public void Init()
        {
            SetGamePhases();
            IsInited = true;
            _progress = GameApp.Game.Instance.GetManager<IPlayerProgressManager>();

            _gamePage =
                GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
        }

        private void SetGamePhases()
        {
            // Eight phases, matching the eight steps below that each call SetNextGamePhase when
            // they finish.
            _gamePhases = new[]
            {
                GamePhases.TOOTH_BRUSH,
                GamePhases.MAKE_TEETH_WHITE,
                GamePhases.CLEANING_STONES,
                GamePhases.RENTGEN,
                GamePhases.INJECTION,
                GamePhases.SCALPEL,
                GamePhases.COTTON,
                GamePhases.SCAR_CURE,
            };
        }

        /// <summary>
        /// Called once per tool action; each handled case bumps the bar first, then checks the
        /// step's counter against its goal.
        /// </summary>
        public void UpdatePlayerProgress(TypeOfDisease type)
        {
            switch (type)
            {
                // A single scan completes this step; the flag check keeps a repeated scan from
                // advancing the phase and progress state a second time.
                case TypeOfDisease.PHLUS_SCAN:
                {
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);

                    if ( !_isRentgenPassed)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }
                    
                    _isRentgenPassed = true;
                    break;
                }
                
                case TypeOfDisease.SYRINGE:
                {
                     _progress.UpdateProgress();
                     _gamePage.PlayerProgressUpdated(true);
                     
                    _syringe++;

                    // Example: the 19th injection reaches SYRINGE_GOAL and advances; the 20th
                    // finds _isInjectionPassed already set and only bumps the bar.
                    if (_syringe >= SYRINGE_GOAL)
                    {
                        if (!_isInjectionPassed)
                        {
                            SetNextGamePhase();
                            _progress.SetNextState();
                        }

                        _isInjectionPassed = true;
                    }

                    break;
                }
                
                case TypeOfDisease.CUTTING:
                {
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    
                    _scalpel++;

                    if (_scalpel >= KNIFE_GOAL)
                    {
                        if (!_isScalpelPassed)
                        {
                            SetNextGamePhase();
                            _progress.SetNextState();
                        }

                        _isScalpelPassed = true;
                    }

                    break;
                }
                
                case TypeOfDisease.TAMPON_ACTION:
                {
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    
                    _tampon++;

                    if (_tampon >= TAMPON_GOAL)
                    {
                        if (!_isCottonPassed)
                        {
                            SetNextGamePhase();
                            _progress.SetNextState();
                        }

                        _isCottonPassed = true;
                    }
                    break;
                }

                case TypeOfDisease.SCAR:
                {
                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);
                    
                    _scar++;

                    if (_scar >= SCAR_GOAL)
                    {
                        // Only the gameplay phase advances in this case; the progress manager is
                        // not asked for a next state.
                        if (!_isScarCured)
                        {
                            SetNextGamePhase();
                        }

                        _isScarCured = true;
                    }
                    break;
                }
                
                case TypeOfDisease.DIRT:
                {
                    _cleanTeethCounter++;
                    
                    _progress.UpdateProgress();
                    // Equality makes the switch fire once, on stroke 306; later strokes still
                    // raise the bar count but advance nothing. The page is notified only at that
                    // moment, not on every stroke.
                    if (_cleanTeethCounter == TOOTHBRUSH_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                }

                case TypeOfDisease.STONES:
                {
                    _toothStoneCleaned++;

                    _progress.UpdateProgress();
                    _gamePage.PlayerProgressUpdated(true);

                    // The page is notified on every stone action, but the phase moves only when
                    // the count is exactly 306.
                    if (_toothStoneCleaned == STONES_GOAL)
                    {
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                }

                case TypeOfDisease.WHITING:
                {
                    _cleaningProcedure++;

                    _progress.UpdateProgress();
                    if (_cleaningProcedure == SMALL_STEP_GOAL)
                    {
                        _gamePage.PlayerProgressUpdated(true);
                        
                        SetNextGamePhase();
                        _progress.SetNextState();
                    }

                    break;
                }
                
                // Unlisted action types change nothing here, though CheckFinishingPart still runs.
                default:
                {
                    break;
                }
            }
            CheckFinishingPart();

        }

        /// <summary>
        /// Checks only the earliest unfinished part and then returns, so at most one part completes
        /// per call. A later part that is already satisfied is reported on the following action.
        /// For example, if the scan flag were set before the cleaning goals, part two would only be
        /// flagged on the action after part one. Parts two and three also pass their number to
        /// PhaseEnded.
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

                return;
            }
            
            if (!_isSecondPartPassed)
            {
                if (CheckSecondPartStatus())
                {
                    _isSecondPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                    _gamePage.PhaseEnded(2);

                }
                
                return;
            }

            if (!_isThirdPartPassed)
            {
                if (CheckThirdPartStatus())
                {
                    _isThirdPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                    _gamePage.PhaseEnded(3);

                }
                return;
            }

           
            if (!_isFourthPartPassed)
            {
                if (CheckFourthPartStatus())
                {
                    _isFourthPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }
                return;
            }

            if (!_isFifthPartPassed)
            {
                if (CheckFifthPartStatus())
                {
                    _isFifthPartPassed = true;
                    _gamePage.SetReadyToChangeState(true);
                }
                return;
            }

        }

        private bool CheckFirstPartStatus()
        {
            // Using >= lets the three cleaning steps finish in any order.
            if ( _cleanTeethCounter >= TOOTHBRUSH_STEP_GOAL && _toothStoneCleaned >= STONES_GOAL && _cleaningProcedure >= SMALL_STEP_GOAL)
            {
                return true;
            }

            return false;
        }

        private bool CheckSecondPartStatus()
        {
            if (_isRentgenPassed)
            {
                return true;
            }
            
            return false;
        }
        
        private bool CheckThirdPartStatus()
        {
            if (_isInjectionPassed)
            {
                return true;
            }
            
            return false;
        }
        
        private bool CheckFourthPartStatus()
        {
            if (_isScalpelPassed)
            {
                return true;
            }
            
            return false;
        }

        private bool CheckFifthPartStatus()
        {
            // The last part needs both the cotton and the scar steps.
            if (_isCottonPassed && _isScarCured)
            {
                return true;
            }
            
            return false;
        }
        
        
        public void Deactivate()
        {
          
        }
    }
}
