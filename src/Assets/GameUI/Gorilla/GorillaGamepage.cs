/*
 * Gorilla page: keeps the GorillaGameplayController it creates for the base class, so finished
 * parts 1 to 3 go to its typed methods, and it plays sound index 41 on progress.
 */
using UnityEngine;

namespace GameUI
{
    public class GorillaGamepage : BaseGamepage
    {
        private GorillaGameplayController _gorillaController;

        protected override BaseGameplayController CreateGameplayController(Transform gamePage)
        {
            _gorillaController = new GorillaGameplayController(gamePage);
            return _gorillaController;
        }

        protected override int KaifSound
        {
            get { return 41; }
        }

        protected override void PartPassed(int part)
        {
            // Any other part number is ignored; each handled call passes true.
            switch (part)
            {
                case 1:
                    _gorillaController.FirstPartPassed(true);
                    break;
                case 2:
                    _gorillaController.SecondPartPassed(true);
                    break;
                case 3:
                    _gorillaController.ThirdPartPassed(true);
                    break;
            }
        }
    }
}
