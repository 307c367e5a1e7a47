/*
 * Builds the hippo's clinic and treats it with the host's hands. Build places three teeth, each
 * with three stacked spots tied to one outline. It adds a spine box, an injection target, three
 * wound layers at one point, the bin, the X-ray machine and the tools of four tables. Steps is an
 * iterator: each yield hands back the tool name WaitFor returned, and the drags after it run only
 * when the caller asks for the next name. Treat pulls every step and prints the current Icon
 * between the wait and the use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using static Example.SceneData;

namespace Example
{
    // The hippo's clinic scene, and the host's hands treating it from the first tool to the last.
    public static class HippoScene
    {
        /// <summary>
        /// Tooth points at x -2.5, -1 and 0.5, all at y 0.5; the two-argument Vector3 leaves z at
        /// 0, and each of the three first-table tools is dragged over all of them.
        /// </summary>
        static readonly Vector3[] TEETH = { new Vector3(-2.5f, 0.5f), new Vector3(-1f, 0.5f), new Vector3(0.5f, 0.5f) };
        static readonly Vector3 SPINE = new Vector3(-2f, 2.5f), INJECT = new Vector3(-1f, -0.5f), WOUND = new Vector3(0.5f, -1f);
        /// <summary>
        /// BIN is where each tampon is carried, and AWAY is the knife's far point, below the wound.
        /// </summary>
        static readonly Vector3 BIN = new Vector3(-3f, -1.5f), AWAY = new Vector3(0.5f, -2.5f);

        public static void Build()
        {
            ClinicCamera();
            Obj("Game/Effect");
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg", 0f, 0f, 0f, typeof(Animator));
            Obj("Game/ProgressBarHolder/ProgressBar/progressIconBg/Icon", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/ProgressBarHolder/ProgressBar/progressBar_value");

            // the patient, the outlines of its teeth and what is wrong with them
            Obj("Game/LargeCharacter/Body", 0f, 0f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Brows", 0f, 0f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes", 0f, 0f, 0f, typeof(Animator));
            Obj("Game/LargeCharacter/Head/Eyes/Left/Pupil", -1f, 3f);
            Obj("Game/LargeCharacter/Head/Eyes/Right/Pupil", 1f, 3f);
            Obj("Game/LargeCharacter/Head/Mouth/Open", 0f, 0f, 0f, typeof(Animator));
            Box("Game/LargeCharacter/Head/Spine", SPINE.x, SPINE.y, 1f, 1f);
            var outSides = new C_OutSide[TEETH.Length];
            for (int i = 0; i < TEETH.Length; i++)
            {
                outSides[i] = Obj("Game/OutSides/" + i, TEETH[i].x, TEETH[i].y, 0f, typeof(SpriteRenderer), typeof(C_OutSide)).GetComponent<C_OutSide>();
                Set(outSides[i], "mh_spRen", outSides[i].GetComponent<SpriteRenderer>());
                // The three parts of a tooth sit on its point and refer to the same outline; the
                // brush, ultraviolet and stone pointers are each dragged over these points.
                foreach (string spot in new[] { "Dirt", "DirtForWhite", "Stones" })
                    Set(Box("Game/LargeCharacter/Tooth" + i + "/" + spot, TEETH[i].x, TEETH[i].y, 0.8f, 0.8f, typeof(SpriteRenderer), typeof(C_OutSidePart))
                        .GetComponent<C_OutSidePart>(), "mc_outSite", outSides[i]);
            }
            Set(Obj("Game/OutSides", 0f, 0f, 0f, typeof(C_OutSides)).GetComponent<C_OutSides>(), "mmc_outSides", outSides);
            Box("Game/LargeCharacter/InjectTarget", INJECT.x, INJECT.y, 0.6f, 0.6f);
            // Cut, Scar and Pus lie on the same point, WOUND; only Pus gets a PusComponent, added
            // after its Box.
            foreach (string wound in new[] { "Cut", "Scar", "Pus" })
                Box("Game/LargeCharacter/" + wound, WOUND.x, WOUND.y, 0.8f, 0.8f, typeof(SpriteRenderer));
            Get<Transform>("Game/LargeCharacter/Pus").gameObject.AddComponent<PusComponent>();

            Box("Game/Bin", 0f, 0f, 1.6f, 1.2f, typeof(BinComponent));
            for (int i = 0; i < 2; i++) Obj("Game/Bin/HolderPoint" + i, -0.4f + i * 0.8f, 0f);

            // brush, ultraviolet and stones
            Obj("Game/Table_First/Toothbrush_Gippo", -3f, 0f, 0f, typeof(SpriteRenderer), typeof(DragHandler));
            Box("Game/Table_First/Toothbrush_Gippo/ToothbrashPointer", 0f, 0f, 0.5f, 0.5f, typeof(BrushComponent));
            Obj("Game/Table_First/Ultraviolettool", -1.5f, 0f, 0f, typeof(SpriteRenderer), Internal("UltravioletDragComponent"));
            Obj("Game/Table_First/Ultraviolettool/UltravioletBeen", 0f, 0f, 0f, typeof(SpriteRenderer));
            Box("Game/Table_First/Ultraviolettool/UltravioletPointer", 0f, 0f, 0.5f, 0.5f, typeof(UltravioletComponent));
            Obj("Game/Table_First/StoneTool", 0f, 0f, 0f, typeof(SpriteRenderer), typeof(DragHandler));
            Box("Game/Table_First/StoneTool/StonePointer", 0f, 0f, 0.5f, 0.5f, typeof(StoneToolComponent));

            // the X-ray machine and its screen
            Box("Game/Xray", 0f, 0f, 1f, 1f, typeof(xRayComponent));
            // The screen carries a DragHandler, and its Screen child is what Steps drags to the
            // spine.
            Obj("Game/XrayScreen", 0f, 0f, 0f, typeof(SpriteRenderer), typeof(Animator), typeof(DragHandler));
            Box("Game/XrayScreen/Screen", 0f, 0f, 0.6f, 0.6f, typeof(XRayScreenComponent));

            // the syringe
            Box("Game/Table_Second/Syringe", -1f, 0f, 1f, 1f, typeof(SpriteRenderer), typeof(Animator), Internal("SyringeDragComponent"));
            Obj("Game/Table_Second/Syringe/Medicine", 0f, 0f, 0f, typeof(SpriteRenderer));
            Obj("Game/Table_Second/Syringe/Stylus", 0f, -2.5f, 0f, typeof(SpriteRenderer));
            Box("Game/Table_Second/Syringe/SyringePointer", 0f, 0f, 0.4f, 0.4f, typeof(SyringeComponent));

            // the knife
            Box("Game/Table_Third/Knife", -1f, 0f, 0.5f, 0.5f, typeof(SpriteRenderer), typeof(DragHandler), typeof(KnifeComponent));

            // two tampons and the spray
            for (int i = 0; i < 2; i++)
            {
                // Each tampon is built under its own path, Tampon0 and Tampon1, so both exist with
                // their Used children; the rename below then makes both answer to Tampon, the name
                // Steps waits for and finds.
                GameObject tampon = Box("Game/Table_Fourth/TamponBasket/Tampon" + i, -3f + i, 0f, 0.6f, 0.6f, typeof(SpriteRenderer), typeof(DragHandler), typeof(TamponComponent));
                Obj("Game/Table_Fourth/TamponBasket/Tampon" + i + "/Used", 0f, 0f, 0f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
                tampon.name = "Tampon";
            }
            Box("Game/Table_Fourth/Spray", -0.5f, 0f, 0.5f, 0.5f, typeof(SpriteRenderer), Internal("SprayDragComponent"), typeof(SprayComponent));
            Obj("Game/Table_Fourth/Spray/SprayEffect");
        }

        // a component class the game keeps internal, as the scene file names it
        static Type Internal(string name) => typeof(DragHandler).Assembly.GetType(name);

        /// <summary>
        /// Looks the path up under Game/ and gives null when the object is absent.
        /// </summary>
        static GameObject Tool(string path) => GameObject.Find("Game/" + path);

        // the host's hands, tool after tool; each tool is named when its icon shows, before it is used
        public static IEnumerable<string> Steps()
        {
            yield return WaitFor("Toothbrush_Gippo");
            // The pointer child is dragged, not the tool's body, with 130 frames at each tooth.
            Drag(Tool("Table_First/Toothbrush_Gippo/ToothbrashPointer"), TEETH, 130);
            yield return WaitFor("Ultraviolettool");
            Drag(Tool("Table_First/Ultraviolettool/UltravioletPointer"), TEETH, 130);
            yield return WaitFor("StoneTool");
            Drag(Tool("Table_First/StoneTool/StonePointer"), TEETH, 130);

            yield return WaitFor("XrayScreen");
            // The X-ray is tapped and given 90 frames before its screen is dragged to the spine.
            Tap(Tool("Xray"));
            Host.Frames(90);
            Drag(Tool("XrayScreen/Screen"), new[] { SPINE }, 60);

            yield return WaitFor("Syringe");
            Drag(Tool("Table_Second/Syringe/SyringePointer"), new[] { INJECT }, 60);
            yield return WaitFor("Knife");
            // Enumerable.Repeat yields the same two-point array four times, and SelectMany
            // flattens it into WOUND, AWAY eight times over at 10 frames each, 80 frames in all.
            Drag(Tool("Table_Third/Knife"), Enumerable.Repeat(new[] { WOUND, AWAY }, 4).SelectMany(p => p), 10);

            yield return WaitFor("Tampon");
            for (int i = 0; i < 2; i++)
            {
                // the basket's next tampon on the pus, then into the bin
                Drag(Tool("Table_Fourth/TamponBasket/Tampon"), new[] { WOUND }, 120, false);
                // From the wound the tampon goes to BIN for 120 frames before the release; there
                // are two passes, one per tampon built.
                Host.Move(ScreenOf(BIN));
                Host.Frames(120);
                Host.Release();
            }
            yield return WaitFor("Spray");
            Drag(Tool("Table_Fourth/Spray"), new[] { WOUND }, 140);
        }

        public static void Treat()
        {
            // Each step's drags run when the foreach asks for the next name, so this line prints
            // between a tool's WaitFor and its use.
            foreach (string tool in Steps())
                Console.WriteLine("[host] hippo: the progress bar shows " + Icon + ", the host takes " + tool);
        }
    }
}
