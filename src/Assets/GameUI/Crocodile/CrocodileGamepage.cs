/*
 * Crocodile page: the factory creates a CrocodileGameplayController for the base class and keeps
 * it in a typed field, so PartPassed can call the crocodile's own methods for parts 1 to 3.
 */
using UnityEngine;

namespace GameUI
{
    public class CrocodileGamepage : BaseGamepage
    {
        private CrocodileGameplayController _crocodileController;

        protected override BaseGameplayController CreateGameplayController(Transform gamePage)
        {
            _crocodileController = new CrocodileGameplayController(gamePage);
            return _crocodileController;
        }

        protected override void PartPassed(int part)
        {
            // Part numbers outside 1 to 3 are ignored, and each call passes true.
            switch (part)
            {
                case 1:
                    _crocodileController.FirstPartPassed(true);
                    break;
                case 2:
                    _crocodileController.SecondPartPassed(true);
                    break;
                case 3:
                    _crocodileController.ThirdPartPassed(true);
                    break;
            }
        }
    }
}
