/*
 * Groups the game's enumerations as nested types of one class. Other files import it with "using
 * static", so names such as GameScene and GamePhases read unqualified. Each enum numbers its
 * members from 0 in declaration order, so reordering members changes the integer behind every
 * later name.
 */
namespace GameData
{
    public class Enumerators
    {
        public Enumerators()
        {

        }

        /// <summary>
        /// RefillerComponent compares the gameplay manager's current phase against INJECTION from
        /// this list.
        /// </summary>
        public enum GamePhases
        {
            TOOTH_BRUSH,
            PINCET,
            ZOND,
            BORMACHINE,
            GEL,
            LASER,
            WATER,
            AIR,
            RENTGEN,
            INJECTION,
            SCALPEL,
            COTTON,
            SCAR_CURE,
            DENT_CLIP,
            SETTING_TOOTH,
            COVERING_CREAM,
            POLISHING,
            CLEANING_STONES,
            MAKE_TEETH_WHITE,
            BRECKETS_SET,
        }

        /// <summary>
        /// The digits in the names are not the numeric values: _1_CHOOSE_LEVEL is 2 because LOADING
        /// comes before it. StateSceneConverter turns each of these into an app state.
        /// </summary>
        public enum GameScene
        {
            _0_MAIN_MENU,
            LOADING,
            _1_CHOOSE_LEVEL,
            CROCODILE_SCENE,
            LION_SCENE,
            HIPPO_SCENE,
            GORILLA_SCENE
        }

        public enum TypeOfDisease
        {
            RABBISH,
            DIRT,
            CARIES_PART_1,
            CARIES_PART_2,
            CARIES_PART_3,
            CARIES_PART_4,
            WATER_TOOL,
            AIR_TOOL,
            PHLUS_SCAN,
            SYRINGE,
            CUTTING,
            TAMPON_ACTION,
            SCAR,
            TEETH_PULLING,
            IMPLANT_SETTING,
            CRACK_CREAMING,
            POLISHING,
            STONES,
            WHITING,
            BRECKETS,
        }

        public enum UiElements
        {
            MAIN_MENU_PAGE,
            LOAD_GAME_PAGE
        }

        public enum TypeOfTooth
        {
            FRONT,
            BACK,
            FANG
        }

        public enum AnimalTypes
        {
            CROCODILE,
            LION,
            GIPPO,
            GORILLA
        }
    }
}
