/*
 * Builds the gorilla's clinic and treats it with the host's hands. Build places the progress bar,
 * the bin, twelve teeth each with a hidden bracket, ten zero-width bracket lines, three spots of
 * food, stones and dirt, and the tools of three tables. Only the DirtForWhite parts are tied to
 * outlines in C_OutSides. Treat runs CleanTeeth, which waits for each tool's icon through WaitFor
 * and drags the tool over its spots, then runs Brace for all twelve teeth and counts the bracket
 * holders with Wires. The icon names seen are gathered and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using static Example.SceneData;

namespace Example
{
    // The gorilla's clinic scene, and the host's hands treating it from the first tool to the last.
    // The mouth: six teeth a row (x -4.5 .. 0.5, up y 1, down y -1), the spots to clean at x -4, -2, 0 (food and stones
    // y 0, dirt y 1.5, dirt for the ultraviolet lamp y -1.5), the tools on the tables at x -6 and -4; all left of x 1,
    // where the camera would follow the tool.
    public static class GorillaScene
    {
        const string MOUTH = "Game/LargeCharacter/Head/Mouth";
        const string OPEN = MOUTH + "/Open";
        static readonly Vector3 BIN = new Vector3(-3f, -1.5f, 0f);

        /// <summary>
        /// The bare name is looked up in the assembly holding DragHandler, so the type must be
        /// declared there outside any namespace; Assembly.GetType returns null when no such type
        /// exists.
        /// </summary>
        static Type Internal(string name) => typeof(DragHandler).Assembly.GetType(name);

        public static void Build()
        {
            ClinicCamera();
            Obj("Game/Effect");
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg", -7f, 4.3f, 0f, typeof(Animator));
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg/Icon", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/ProgressBarHolder/ProgressBar/progressBar_value", -5f, 4.3f);
            Box("Game/Bin", 0f, 0f, 1.5f, 1.5f, typeof(BinComponent));
            // Three bin points at x -0.4, 0 and 0.4.
            for (int i = 0; i < 3; i++) Obj("Game/Bin/" + i, -0.4f + i * 0.4f, 0f);

            Obj("Game/LargeCharacter/Body", 0f, -3f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes", 0f, 3f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes/Left/Pupil", -1f, 0f);
            Obj("Game/LargeCharacter/Head/Eyes/Right/Pupil", 1f, 0f);
            Obj(OPEN, 0f, 0f, 0f, typeof(Animator));

            // Each index builds the upper and the lower tooth of one column, so Up/n and Down/n
            // share an x.
            for (int i = 0; i < 6; i++)
            {
                Tooth("Up", i, 1f);
                Tooth("Down", i, -1f);
            }
            for (int i = 0; i < 5; i++)
            {
                Obj(MOUTH + "/Brackets/Top/" + i + "/Line", -4f + i, 1f, 0f, typeof(SpriteRenderer)).transform.localScale = new Vector3(0f, 1f, 1f);
                Obj(MOUTH + "/Brackets/Bottom/" + i + "/Line", -4f + i, -1f, 0f, typeof(SpriteRenderer)).transform.localScale = new Vector3(0f, 1f, 1f);
            }

            var outSides = new C_OutSide[3];
            for (int i = 0; i < 3; i++)
            {
                float x = -4f + i * 2f;
                Box(OPEN + "/Spot" + i + "/Rabbish", x, 0f, 0.5f, 0.5f, typeof(SpriteRenderer));
                Box(OPEN + "/Spot" + i + "/Stones", x, 0f, 0.5f, 0.5f, typeof(SpriteRenderer));
                Box(OPEN + "/Spot" + i + "/Dirt", x, 1.5f, 0.5f, 0.5f, typeof(SpriteRenderer));
                // Only this part is tied to an outline; the food, stones and upper dirt carry no
                // C_OutSidePart, and Rabbish and Stones share the point (x, 0).
                GameObject white = Box(OPEN + "/Spot" + i + "/DirtForWhite", x, -1.5f, 0.5f, 0.5f, typeof(SpriteRenderer), typeof(C_OutSidePart));
                outSides[i] = Obj("Game/OutSides/" + i, x, -1.5f, 0f, typeof(SpriteRenderer), typeof(C_OutSide)).GetComponent<C_OutSide>();
                Set(outSides[i], "mh_spRen", outSides[i].GetComponent<SpriteRenderer>());
                Set(white.GetComponent<C_OutSidePart>(), "mc_outSite", outSides[i]);
            }
            Set(Obj("Game/OutSides", 0f, 0f, 0f, typeof(C_OutSides)).GetComponent<C_OutSides>(), "mmc_outSides", outSides);

            Box("Game/Table_First/Pincet", -5.9f, 0f, 0.5f, 0.5f, typeof(PincetComponent), Internal("PincetDragComponent"));
            Obj("Game/Table_First/Pincet/Open", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_First/Pincet/Closed", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_First/Toothbrush_Gorilla", -3.9f, 0f, 0f, typeof(SpriteRenderer), typeof(DragHandler));
            Box("Game/Table_First/Toothbrush_Gorilla/ToothbrashPointer", 0f, 0f, 0.5f, 0.5f, typeof(BrushComponent));

            Obj("Game/Table_Second/Ultraviolettool", -5.9f, 0f, 0f, typeof(SpriteRenderer), Internal("UltravioletDragComponent"));
            Obj("Game/Table_Second/Ultraviolettool/UltravioletBeen", 0f, 0f, 0f, typeof(SpriteRenderer));
            Box("Game/Table_Second/Ultraviolettool/UltravioletPointer", 0f, 0f, 0.5f, 0.5f, typeof(UltravioletComponent));
            Obj("Game/Table_Second/StoneTool", -3.9f, 0f, 0f, typeof(SpriteRenderer), typeof(DragHandler));
            Box("Game/Table_Second/StoneTool/StoneToolPointer", 0f, 0f, 0.5f, 0.5f, typeof(StoneToolComponent));

            Box("Game/Table_Third/Breckets", -5.9f, 0f, 0.4f, 0.4f, typeof(SpriteRenderer), typeof(DragHandler), typeof(BrecketComponent));
        }

        // a tooth of a row, numbered in its row, with the bracket it can get
        static void Tooth(string row, int number, float y)
        {
            // Tooth number n is placed at x -4.5 + n and keeps its number and whether it is in the
            // upper row.
            ToothTypeComponent tooth = Box(OPEN + "/Teeth/" + row + "/" + number, -4.5f + number, y, 0.6f, 0.6f, typeof(ToothTypeComponent)).GetComponent<ToothTypeComponent>();
            tooth.numberOfTooth = number;
            tooth.isTop = row == "Up";
            Obj(OPEN + "/Teeth/" + row + "/" + number + "/Brecket", 0f, 0f, 0f, typeof(SpriteRenderer)).SetActive(false);
        }

        static void Say(string line) => Console.WriteLine("[host] gorilla: " + line);

        /// <summary>
        /// GameObject.Find returns null for a missing object, which the table checks in CleanTeeth
        /// rely on.
        /// </summary>
        static GameObject Find(string path) => GameObject.Find("Game/" + path);

        /// <summary>
        /// Positions are read when called, so a Spots array holds where the spots were just before
        /// its drag begins.
        /// </summary>
        static Vector3 Spot(int i, string name) => GameObject.Find(OPEN + "/Spot" + i + "/" + name).transform.position;

        static Vector3[] Spots(string name) => new[] { Spot(0, name), Spot(1, name), Spot(2, name) };

        // the tools of the first two parts, each used when its icon shows; returns the icons seen
        public static List<string> CleanTeeth()
        {
            var icons = new List<string>();
            icons.Add(WaitFor("Pincet"));
            Say("tool shown: " + Icon + ", picking the food with the pincet into the bin");
            // The pincet alternates between each food spot and BIN, six points in all, with 60
            // frames at each.
            Drag(Find("Table_First/Pincet"), new[] { Spot(0, "Rabbish"), BIN, Spot(1, "Rabbish"), BIN, Spot(2, "Rabbish"), BIN }, 60);
            Host.Frames(150);

            icons.Add(WaitFor("Toothbrush_Gorilla"));
            Say("tool shown: " + Icon + ", brushing the dirt, then the brush back on the table");
            Drag(Find("Table_First/Toothbrush_Gorilla"), Spots("Dirt"), 130);
            // The 250-frame waits follow the last tool of a table and come before the table checks
            // are printed; 150 frames follow a tool whose table stays.
            Host.Frames(250);
            Say("first part passed, second table up: " + (Find("Table_Second") != null) + ", first table gone: " + (Find("Table_First") == null));

            icons.Add(WaitFor("Ultraviolettool"));
            Say("tool shown: " + Icon + ", lighting the dirt for white with the lamp");
            Drag(Find("Table_Second/Ultraviolettool"), Spots("DirtForWhite"), 130);
            Host.Frames(150);

            icons.Add(WaitFor("StoneTool"));
            Say("tool shown: " + Icon + ", scraping the stones, then the tool back on the table");
            Drag(Find("Table_Second/StoneTool"), Spots("Stones"), 130);
            Host.Frames(250);
            Say("second part passed, third table up: " + (Find("Table_Third") != null));

            // Waiting for the bracket tool last leaves its icon showing when Treat prints and
            // calls Brace.
            icons.Add(WaitFor("Breckets"));
            return icons;
        }

        // brackets carried over the teeth ("Up/0", "Down/5"...) one after the other, along the gap between the rows
        public static void Brace(params string[] teeth)
        {
            // The path starts at (-6, 0), beside the bracket tool at -5.9. For each tooth it drops
            // to the gap at y 0, goes to the tooth and comes back: Up/2 at (-2.5, 1) adds (-2.5,
            // 0), (-2.5, 1), (-2.5, 0). Twelve teeth give 37 points, at 30 frames each.
            var points = new List<Vector3> { new Vector3(-6f, 0f, 0f) };
            foreach (string tooth in teeth)
            {
                Vector3 at = GameObject.Find(OPEN + "/Teeth/" + tooth).transform.position;
                points.Add(new Vector3(at.x, 0f, 0f));
                points.Add(at);
                points.Add(new Vector3(at.x, 0f, 0f));
            }
            Drag(Find("Table_Third/Breckets"), points, 30);
        }

        public static List<string> Treat()
        {
            List<string> icons = CleanTeeth();
            Say("tool shown: " + Icon + ", setting the brackets on the twelve teeth");
            // The upper row goes left to right first, then the lower row.
            Brace("Up/0", "Up/1", "Up/2", "Up/3", "Up/4", "Up/5", "Down/0", "Down/1", "Down/2", "Down/3", "Down/4", "Down/5");
            Say("brackets set, wires shown: top " + Wires("Top") + ", bottom " + Wires("Bottom"));
            return icons;
        }

        /// <summary>
        /// Counts which of a row's five bracket holders, 0 to 4, GameObject.Find reaches.
        /// </summary>
        static int Wires(string row) => Enumerable.Range(0, 5).Count(i => GameObject.Find(MOUTH + "/Brackets/" + row + "/" + i) != null);
    }
}
