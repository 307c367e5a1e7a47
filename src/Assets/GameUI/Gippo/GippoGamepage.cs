/*
 * Hippo page with five parts and its own progress sound, index 33. Its controller is kept typed so
 * PartPassed can reach the five part methods, and a tap on the Xray button lowers the X-ray screen
 * before the shared back-button handling runs.
 */
using UnityEngine;

namespace GameUI
{
    public class GippoGamepage : BaseGamepage
    {
        private const string XRAY = "Xray";

        private GippoGameplayController _gippoController;

        protected override BaseGameplayController CreateGameplayController(Transform gamePage)
        {
            _gippoController = new GippoGameplayController(gamePage);
            return _gippoController;
        }

        protected override int KaifSound
        {
            get { return 33; }
        }

        protected override void PartPassed(int part)
        {
            // Unlike the other patients, these part methods take no argument; numbers outside 1 to
            // 5 do nothing.
            switch (part)
            {
                case 1:
                    _gippoController.FirstPartPassed();
                    break;
                case 2:
                    _gippoController.SecondPartPassed();
                    break;
                case 3:
                    _gippoController.ThirdPartPassed();
                    break;
                case 4:
                    _gippoController.FourthPartPassed();
                    break;
                case 5:
                    _gippoController.FifthPartPassed();
                    break;
            }
        }

        // the X-ray machine brings its screen down
        public override void ExecuteButton(GameObject button, object data = null)
        {
            if (button.name == XRAY)
            {
                _gippoController.ShowXrayScreen();
            }

            // Always falls through to the base, so the back button still works; a button named
            // Xray can never match the back button's name.
            base.ExecuteButton(button, data);
        }
    }
}
