/*
 * Lion page: keeps its LionGameplayController so that the four finished parts reach the lion's own
 * methods, and it overrides the progress sound with index 27.
 */
using UnityEngine;

namespace GameUI
{
    public class LionGamepage : BaseGamepage
    {
        private LionGameplayController _lionController;

        protected override BaseGameplayController CreateGameplayController(Transform gamePage)
        {
            _lionController = new LionGameplayController(gamePage);
            return _lionController;
        }

        protected override int KaifSound
        {
            get { return 27; }
        }

        protected override void PartPassed(int part)
        {
            // Parts 1 to 4 are handled, each with true; any other number does nothing.
            switch (part)
            {
                case 1:
                    _lionController.FirstPartPassed(true);
                    break;
                case 2:
                    _lionController.SecondPartPassed(true);
                    break;
                case 3:
                    _lionController.ThirdPartPassed(true);
                    break;
                case 4:
                    _lionController.FourthPartPassed(true);
                    break;
            }
        }
    }
}
