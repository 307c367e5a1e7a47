using System;
using StandIn;
using UnityEngine;
using static Example.SceneData;

namespace Example
{
    // The crocodile's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class CrocodileScene
    {
        /// <summary>
        /// All spots are found under the open mouth, so the builder and the hands share this root.
        /// </summary>
        const string MOUTH = "Game/LargeCharacter/Head/Mouth/Open";
        // teeth with dirt (and food above them) and teeth with caries, by the index of their outline in C_OutSides
        static readonly int[] DIRT_TEETH = { 1, 3, 8 }, CARIES_TEETH = { 2, 6, 9 };

        // the game's scripts that are internal to it, as the scene file names them
        static Type Script(string name) => typeof(DragHandler).Assembly.GetType(name);

        public static void Build()
        {
            ClinicCamera();
            Obj("Game/Effect");

            Box("Game/Bin", 0f, 0f, 2f, 1.5f, typeof(BinComponent));
            // Three points for the bin, at x -0.5, 0 and 0.5 from its middle.
            for (int i = 0; i < 3; i++) Obj("Game/Bin/Point" + i, -0.5f + i * 0.5f);
            Obj("Game/Bin/HolderPoint");

            Obj("Game/LargeCharacter/Body", 0, 0, 0, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Brows", 0, 0, 0, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes", 0, 0, 0, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes/Eye/Pupil", -2f, 3f);
            Obj(MOUTH, 0, 0, 0, typeof(Animator));

            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg", -2f, 4.3f, 0f, typeof(Animator));
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg/Icon", 0, 0, 0, typeof(SpriteRenderer));
            Obj("Game/ProgressBarHolder/ProgressBar/progressBar_value", 0f, 4.3f);

            // the tables' tools, each with its working point at its middle
            Obj("Game/Table_First/Toothbrush", -5f, 0, 0, typeof(DragHandler), typeof(SpriteRenderer));
            Box("Game/Table_First/Toothbrush/ToothbrashPointer", 0, 0, 0.5f, 0.5f, typeof(BrushComponent));
            Box("Game/Table_First/Pincet", -3f, 0, 0.5f, 0.5f, Script("PincetDragComponent"), typeof(PincetComponent));
            Obj("Game/Table_First/Pincet/Open", 0, 0, 0, typeof(SpriteRenderer));
            Obj("Game/Table_First/Pincet/Closed", 0, 0, 0, typeof(SpriteRenderer));
            Obj("Game/Table_First/Zond", -1f, 0, 0, typeof(DragHandler), typeof(SpriteRenderer));
            Box("Game/Table_First/Zond/ZondPointer", 0, 0, 0.5f, 0.5f, typeof(ZondComponent));
            Obj("Game/Table_First/Zond/ZondEffect");

            Obj("Game/Table_Second/Bormachine", -5f, 0, 0, Script("BormachineDragComponent"), typeof(SpriteRenderer));
            Box("Game/Table_Second/Bormachine/BorRotation", 0, 0, 0.5f, 0.5f, typeof(SpriteRenderer), typeof(BorMachineComponent));
            Obj("Game/Table_Second/PlombaTool", -3f, 0, 0, Script("PlombaToolDragComponent"));
            Obj("Game/Table_Second/PlombaTool/Spoon", 0, 0, 0, typeof(SpriteRenderer));
            Box("Game/Table_Second/PlombaTool/Spoon/Gel", 0, 0, 0.5f, 0.5f, typeof(SpriteRenderer), typeof(PlombaToolComponent));
            Obj("Game/Table_Second/LaserTool", -1f, 0, 0, typeof(LaserToolDragger), typeof(SpriteRenderer));
            Obj("Game/Table_Second/LaserTool/LaserBeen", 0, 0, 0, typeof(SpriteRenderer));
            Box("Game/Table_Second/LaserTool/LaserPoint", 0, 0, 0.5f, 0.5f, typeof(LaserComponent));

            // the air tool can be taken once its holder has come in
            Obj("Game/WaterAndAirTool/AirToolDragger", 2f, -2f, 0, typeof(AirToolDragComponent)).GetComponent<AirToolDragComponent>().enabled = false;
            Box("Game/WaterAndAirTool/AirToolDragger/AirTool", 0, 0, 0.5f, 0.5f, typeof(SpriteRenderer), typeof(AirToolComponent));
            Obj("Game/WaterAndAirTool/AirToolDragger/AirTool/Wire", 0, 0, 0, typeof(SpriteRenderer));
            Box(MOUTH + "/AirPoint", 0f, 0.6f, 0.5f, 0.5f);

            // There are ten slots by outline index; only the six listed teeth fill theirs, and the
            // rest stay null.
            var outSides = new C_OutSide[10];
            for (int i = 0; i < 3; i++)
            {
                // The columns fall at x -4.5, -3 and -1.5. The dirt tooth sits at y 1.2 with its
                // food at 2.4, and the caries tooth sits below at y 0.
                float x = -4.5f + i * 1.5f;
                Tooth(outSides, DIRT_TEETH[i], x, 1.2f, "Dirt");
                Box(MOUTH + "/Tooth" + DIRT_TEETH[i] + "/Rabbish", x, 2.4f, 0.5f, 0.5f);
                Tooth(outSides, CARIES_TEETH[i], x, 0f, "CariesPart1", "CariesPart2", "CariesPart3", "CariesPart4");
            }
            // The outlines are handed over after the loop, once all six are in the array.
            Set(Obj("Game/C_OutSides", 0, 0, 0, typeof(C_OutSides)).GetComponent<C_OutSides>(), "mmc_outSides", outSides);
        }

        // a tooth's outline and the spots on it, each spot pointing at the outline
        static void Tooth(C_OutSide[] outSides, int index, float x, float y, params string[] spots)
        {
            GameObject line = Obj("Game/C_OutSides/" + index, x, y, 0f, typeof(SpriteRenderer), typeof(C_OutSide));
            outSides[index] = line.GetComponent<C_OutSide>();
            Set(outSides[index], "mh_spRen", line.GetComponent<SpriteRenderer>());
            foreach (string spot in spots)
                Set(Box(MOUTH + "/Tooth" + index + "/" + spot, x, y, 0.6f, 0.6f, typeof(SpriteRenderer), typeof(C_OutSidePart)).GetComponent<C_OutSidePart>(),
                    "mc_outSite", outSides[index]);
        }

        public static void Treat()
        {
            // The order counts: each tool is waited for until the progress bar shows it, so the
            // air tool comes between the two tables.
            FirstTable();
            SetAir();
            SecondTable();
        }

        // brush, pincet and zond, then the zond put back ends the first part
        public static void FirstTable()
        {
            Rub("Table_First/Toothbrush/ToothbrashPointer", DIRT_TEETH, "Dirt");

            GameObject pincet = Tool("Table_First/Pincet");
            // The press stays down through the moves and only Done lets go, so the pincet carries
            // each piece of food to the bin.
            Host.Press(ScreenOf(pincet));
            foreach (int tooth in DIRT_TEETH)
            {
                MoveTo(Spot("Tooth" + tooth + "/Rabbish"), 60);
                MoveTo(GameObject.Find("Game/Bin").transform, 30);
            }
            Done(pincet);

            Touch(Tool("Table_First/Zond/ZondPointer"), "CariesPart1");
        }

        // the air tool let go over its point in the mouth
        public static void SetAir()
        {
            GameObject air = Tool("WaterAndAirTool/AirToolDragger/AirTool");
            Host.Press(ScreenOf(air));
            MoveTo(Spot("AirPoint"), 20);
            Done(air);
        }

        // bormachine, plomba and laser, then the laser put back ends the treatment
        public static void SecondTable()
        {
            Rub("Table_Second/Bormachine/BorRotation", CARIES_TEETH, "CariesPart2");
            Touch(Tool("Table_Second/PlombaTool/Spoon/Gel"), "CariesPart3");
            Rub("Table_Second/LaserTool/LaserPoint", CARIES_TEETH, "CariesPart4");
        }

        // the tool's working object, once the progress bar shows the tool (the game makes it usable then) and its table has come in
        static GameObject Tool(string path)
        {
            // The second segment names the tool the bar must show:
            // "Table_First/Toothbrush/ToothbrashPointer" waits for "Toothbrush", and the air
            // tool's path waits for "AirToolDragger".
            WaitFor(path.Split('/')[1]);
            // transform.Find also reaches inactive children, which GameObject.Find skips.
            return GameObject.Find("Game").transform.Find(path).gameObject;
        }

        public static Transform Spot(string path) => GameObject.Find(MOUTH).transform.Find(path);

        static void MoveTo(Transform target, int frames, float up = 0f)
        {
            // The up offset lifts the point in world y before it is turned into a screen point.
            Host.Move(ScreenOf(target.position + new Vector3(0f, up, 0f)));
            Host.Frames(frames);
        }

        // let go, wait for the tool to be back, and say what the progress bar shows
        static void Done(GameObject tool)
        {
            Host.Release();
            Host.Frames(30);
            // The bar's fill is its x scale, printed with two decimals.
            Console.WriteLine("[host] crocodile: " + tool.name + " used, icon " + Icon
                + ", bar " + GameObject.Find("Game/ProgressBarHolder/ProgressBar/progressBar_value").transform.localScale.x.ToString("0.00"));
            Host.Frames(30);
        }

        // the tool held over each tooth's spot while it wears away
        static void Rub(string path, int[] teeth, string spot)
        {
            GameObject tool = Tool(path);
            Host.Press(ScreenOf(tool));
            // Each tooth gets 120 frames under the tool, 360 for the three.
            foreach (int tooth in teeth) MoveTo(Spot("Tooth" + tooth + "/" + spot), 120);
            Done(tool);
        }

        // the tool touched to each tooth's spot, again and again, until the spot is gone
        static void Touch(GameObject tool, string spot)
        {
            Host.Press(ScreenOf(tool));
            foreach (int tooth in CARIES_TEETH)
            {
                Transform target = Spot("Tooth" + tooth + "/" + spot);
                // A spot gets at most five touches, stopping once it is inactive. Each touch is 15
                // frames on it and 15 one unit above, so the tool leaves and comes back.
                for (int i = 0; i < 5 && target.gameObject.activeSelf; i++)
                {
                    MoveTo(target, 15);
                    MoveTo(target, 15, 1f);
                }
            }
            Done(tool);
        }
    }
}
