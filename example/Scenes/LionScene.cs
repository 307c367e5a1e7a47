/*
 * Builds the lion's clinic and treats it with the host's hands. Build lays the mouth's troubles in
 * rows through Row, along with four typed slots and their bad teeth, four typed new teeth and the
 * tools of four tables. It keeps the slots and new teeth in the static arrays Slots and NewTeeth,
 * so Build must run before Treat. Treat calls Use for each name in Tools in order. Use waits for
 * that tool's icon, moves the tool over its points with Hand, then prints the gameplay phase.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using static Example.SceneData;
using static GameData.Enumerators;

namespace Example
{
    // The lion's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class LionScene
    {
        // the tools in the order the progress bar shows them
        public static readonly string[] Tools = { "Pincet", "Toothbrush_Lion", "Syringe", "DentClip", "NewTooth", "GelBottle", "PolishingMachine" };

        /// <summary>
        /// Ends in a slash so child paths append directly; the mouth object itself is built from
        /// the trimmed path.
        /// </summary>
        const string MOUTH = "Game/LargeCharacter/Head/Mouth/Open/";

        // the patient stands at the origin: rows of its troubles, in world x
        static readonly float[] ROW = { -1.5f, -0.5f, 0.5f };
        static readonly float[] TEETH = { -2.5f, -1.5f, -0.5f, 0.5f };
        static readonly float[] CRACKS = { -1.5f, 0f };
        static readonly TypeOfTooth[] SLOTS = { TypeOfTooth.FANG, TypeOfTooth.FRONT, TypeOfTooth.FRONT, TypeOfTooth.FANG };
        static readonly TypeOfTooth[] NEW_TEETH = { TypeOfTooth.FRONT, TypeOfTooth.FANG, TypeOfTooth.FRONT, TypeOfTooth.FANG };
        /// <summary>
        /// New tooth i goes to slot SLOT_OF_NEW_TOOTH[i], and each lands in a slot of its own type:
        /// 0 FRONT to slot 1 FRONT, 1 FANG to slot 0 FANG, 2 FRONT to slot 2 FRONT, 3 FANG to slot
        /// 3 FANG.
        /// </summary>
        static readonly int[] SLOT_OF_NEW_TOOTH = { 1, 0, 2, 3 };
        static readonly Vector3 BIN = new Vector3(-3f, -1.5f, 0f);

        /// <summary>
        /// Filled by Build; SetTooth reads NewTeeth, so it is null until Build has run.
        /// </summary>
        public static GameObject[] NewTeeth, Slots;

        // a script of the game by its name, as the scene file refers to it (some are internal)
        static Type Script(string name) => typeof(GameApp.Game).Assembly.GetType(name);

        // objects of one name side by side, as a scene holds them
        static GameObject[] Row(string name, float[] xs, float y, params Type[] components) =>
            xs.Select((x, i) =>
            {
                GameObject go = Box(MOUTH + name + i, x, y, 0.6f, 0.6f, components);
                // Built under a numbered path such as Rabbish0 and then renamed, so each object
                // stays separate while all carry one name.
                go.name = name;
                return go;
            }).ToArray();

        public static void Build()
        {
            ClinicCamera();
            Obj("Game/Effect");
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg", 0f, 4.3f, 0f, typeof(Animator));
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg/Icon", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/ProgressBarHolder/ProgressBar/progressBar_value");
            Box("Game/Bin", 0f, 0f, 2f, 1.5f, typeof(BinComponent));
            foreach (string point in new[] { "Point0", "Point1", "Point2", "HolderPoint" }) Obj("Game/Bin/" + point);

            // the patient: body, eyes with pupils, the open mouth and what is wrong in it
            Obj("Game/LargeCharacter/Body", 0f, -1f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes", 0f, 3.4f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes/Left/Pupil", -0.8f);
            Obj("Game/LargeCharacter/Head/Eyes/Right/Pupil", 0.8f);
            Obj(MOUTH.TrimEnd('/'), 0f, 0f, 0f, typeof(Animator));
            // Rabbish at y 2.8 and Dirt at y 2, over the ROW xs, are the points Use sends the
            // pincet and the brush to.
            Row("Rabbish", ROW, 2.8f);
            Row("Dirt", ROW, 2f, typeof(SpriteRenderer));
            // At (-1, -0.4), the point Use's syringe case aims at.
            Box(MOUTH + "InjectTarget", -1f, -0.4f, 0.6f, 0.6f);
            // Slots sit at the TEETH xs at y 0.4, the height where the dent clip works and where
            // SetTooth stops.
            Slots = Row("NewTeeth", TEETH, 0.4f, typeof(ToothTypeComponent));
            for (int i = 0; i < 4; i++)
            {
                Slots[i].GetComponent<ToothTypeComponent>().typeOfTooth = SLOTS[i];
                Obj(MOUTH + "NewTeeth" + i + "/Dots");
                Obj(MOUTH + "NewTeeth" + i + "/Tooth").SetActive(false);
                Obj(MOUTH + "BadTooth" + i, TEETH[i], 0.4f, 0f, typeof(Animator), typeof(SpriteRenderer));
                Box(MOUTH + "BadTooth" + i + "/Shake", 0f, 0f, 0.6f, 0.6f, typeof(BadTeethShakeComponent));
            }
            // Cracks and polish share the points (-1.5, 1.2) and (0, 1.2), the targets of the gel
            // bottle and the polishing machine.
            Row("Crack", CRACKS, 1.2f);
            Row("Polish", CRACKS, 1.2f, typeof(SpriteRenderer));

            // the tables, each tool with the part of it that works
            Box("Game/Table_First/Pincet", -6f, 0f, 1f, 1f, typeof(PincetComponent), Script("PincetDragComponent"));
            Obj("Game/Table_First/Pincet/Open", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_First/Pincet/Closed", 0f, 0f, 0f, typeof(SpriteRenderer));
            Box("Game/Table_First/Toothbrush_Lion", -4f, 0f, 1f, 1f, typeof(SpriteRenderer), typeof(DragHandler));
            Box("Game/Table_First/Toothbrush_Lion/ToothbrashPointer", 0f, 0f, 0.4f, 0.4f, typeof(BrushComponent));

            Box("Game/Table_Second/Syringe", -6f, 0f, 1f, 1f, typeof(SpriteRenderer), Script("SyringeDragComponent"));
            Obj("Game/Table_Second/Syringe/Medicine", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_Second/Syringe/Stylus", 0f, 0f, 0f, typeof(SpriteRenderer));
            Box("Game/Table_Second/Syringe/SyringePointer", 0f, 0f, 0.4f, 0.4f, typeof(SyringeComponent));
            Box("Game/Table_Second/DentClip", -4f, 0f, 1f, 1f, Script("DentClipDragComponent"));
            Obj("Game/Table_Second/DentClip/Structure/FrontPart1", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_Second/DentClip/Structure/FrontPart2", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_Second/DentClip/HolderPoint");
            Box("Game/Table_Second/DentClip/CollisionObject", 0f, 0f, 0.4f, 0.4f, typeof(DentClipComponent));
            Box("Game/Table_Second/Refiller", -2f, 0f, 1f, 1f, typeof(RefillerComponent));

            NewTeeth = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // New teeth lie at x -6, -4.5, -3 and -1.5; like Row's objects they are renamed to
                // share the name NewTooth, the name Use waits for.
                NewTeeth[i] = Box("Game/Table_Third/NewTooth" + i, -6f + i * 1.5f, 0f, 1f, 1f, typeof(SpriteRenderer), typeof(DragHandler));
                NewTeeth[i].name = "NewTooth";
                Box("Game/Table_Third/NewTooth" + i + "/SetObj", 0f, 0f, 0.4f, 0.4f, typeof(TeethComponent))
                    .GetComponent<TeethComponent>().typeOfTooth = NEW_TEETH[i];
            }

            Box("Game/Table_Fourth/GelBottle", -5f, 0f, 1f, 1f, typeof(SpriteRenderer), typeof(DragHandler), typeof(CreamTubeComponent));
            Box("Game/Table_Fourth/PolishingMachine", -3f, 0f, 1f, 1f, typeof(SpriteRenderer), typeof(DragHandler), typeof(PolishingMachineComponent));
        }

        static GameObject Find(string path) => GameObject.Find("Game/" + path);

        static Vector3 At(float x, float y) => new Vector3(x, y, 0f);

        // the host's hand: a tool over each point in turn, then let go and wait until it is back
        static void Hand(GameObject tool, int framesAtEach, params Vector3[] points)
        {
            Drag(tool, points, framesAtEach);
            // Every Hand ends with 40 more frames after the drag, so the next Hand starts only
            // after them.
            Host.Frames(40);
        }

        // the hands treat with the tool when its icon shows; answers the icon they saw
        public static string Use(string tool)
        {
            // The wait comes first for every name; a name with no case below is only waited for
            // and reported.
            string icon = WaitFor(tool);
            switch (tool)
            {
                case "Pincet":
                    // One Hand per piece of food: to the rabbish at y 2.8, then to BIN, with 70
                    // frames at each.
                    foreach (float x in ROW) Hand(Find("Table_First/Pincet"), 70, At(x, 2.8f), BIN);
                    break;
                case "Toothbrush_Lion":
                    Hand(Find("Table_First/Toothbrush_Lion"), 130, ROW.Select(x => At(x, 2f)).ToArray());
                    break;
                case "Syringe":
                    Vector3 target = At(-1f, -0.4f), refiller = Find("Table_Second/Refiller").transform.position;
                    // Seven points alternate between target and refiller, four at the target and
                    // three at the refiller, at 80 frames each: 560 frames before Hand's 40.
                    Hand(Find("Table_Second/Syringe"), 80, target, refiller, target, refiller, target, refiller, target);
                    break;
                case "DentClip":
                    // Each bad tooth in turn goes to BIN in a Hand of its own.
                    foreach (float x in TEETH) Hand(Find("Table_Second/DentClip"), 90, At(x, 0.4f), BIN);
                    break;
                case "NewTooth":
                    for (int i = 0; i < 4; i++) SetTooth(i, SLOT_OF_NEW_TOOTH[i]);
                    break;
                case "GelBottle":
                    Hand(Find("Table_Fourth/GelBottle"), 40, CRACKS.Select(x => At(x, 1.2f)).ToArray());
                    break;
                case "PolishingMachine":
                    // Same points as the gel bottle, but 280 frames at each.
                    Hand(Find("Table_Fourth/PolishingMachine"), 280, CRACKS.Select(x => At(x, 1.2f)).ToArray());
                    break;
            }
            Console.WriteLine("[host] lion: the progress bar showed " + icon + ", the hands used " + tool + ", phase now "
                + GameApp.Game.Instance.GetManager<GameCore.Managers.IGameplayManager>().GetCurrentGameState());
            return icon;
        }

        // a new tooth brought up from below its slot, held there
        public static void SetTooth(int tooth, int slot)
        {
            // Moves from one unit below the slot up to it: SetTooth(0, 1) moves NewTeeth[0] from
            // (-1.5, -1) to (-1.5, 0.4).
            Hand(NewTeeth[tooth], 60, At(TEETH[slot], -1f), At(TEETH[slot], 0.4f));
        }

        public static void Treat()
        {
            // Use returns the icon it saw, which Treat does not keep.
            foreach (string tool in Tools) Use(tool);
        }
    }
}
