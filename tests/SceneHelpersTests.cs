/*
 * Builds small scenes inside the booted game to check the helpers that run on scene objects: the
 * camera drag and follow, a mover that steps an object to a point, an item dragged on a canvas, a
 * corner placer, pulsing outlines, image and sprite fades, a camera zoom, and idle animations on a
 * timer. Obj creates an object at a slash path with a position and components, Get finds a
 * component on one, and Set assigns a named field on a component before the frames run.
 */
using System.Collections.Generic;
using GameApp;
using GameCore;
using GameCore.Managers;
using GameUI;
using GameUtilits;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example.SceneData;

namespace Tests
{
    // The helpers placed on scene objects and run by the engine, each on the small scene it needs, built in the booted game
    public class SceneHelpersTests
    {
        /// <summary>
        /// Null when the current page does not implement T, so a call through it throws.
        /// </summary>
        static T Page<T>() where T : class => Game.Instance.GetManager<IUIManager>().GetCurrentPage() as T;

        /// <summary>
        /// Counts the frames run before step first returns true; step is tried once before any
        /// frame, so a result of 0 means it was true at once. The count stops at 1000 even if step
        /// never succeeds.
        /// </summary>
        static int Until(System.Func<bool> step)
        {
            int frames = 0;
            for (; !step() && frames < 1000; frames++) Host.Frames(1);
            return frames;
        }

        [Fact]
        public void CameraDragScrollsTheRoomUpToItsBlockPointAndPausesTheFollowMeanwhile()
        {
            TestGame.OpenClinic(GameData.Enumerators.GameScene.CROCODILE_SCENE);
            WaitFor("Toothbrush");
            Transform cam = Camera.main.transform;
            cam.GetComponent<CameraDrag>().IsDragable = true; // a public switch that no line of the first commit sets
            // With 0 frames the toothbrush is picked up and let go at once, which makes the page
            // start following it.
            Drag(GameObject.Find("Game/Table_First/Toothbrush"), new Vector3[0], 0); // the tool taken: the camera follows it

            // A swipe from x 1200 to x 100 pushes the room right further than its block point
            // allows.
            Host.Press(new Vector2(1200f, 650f));
            Host.Move(new Vector2(100f, 650f));
            Host.Frames(60);
            Assert.False(Page<ICameraFollowFunctionality>().IsFollowing());
            // The camera stops near x 6.2 instead of following the whole 1100-pixel swipe, and its
            // right limit point stays left of 15.2.
            Assert.InRange(cam.position.x, 6.1f, 6.3f);
            Assert.True(cam.Find("RightCamPoint").position.x < 15.2f);

            Host.Release();
            // Letting go of the screen turns the follow back on.
            Assert.True(Page<ICameraFollowFunctionality>().IsFollowing());

            // the page hidden while a tool right of the camera is followed: the camera stays
            GameObject tool = GameObject.Find("Game/Table_First/Zond");
            // The tool is set three units right of the camera, where following it would move the
            // camera right.
            tool.transform.position = cam.position + new Vector3(3f, 0f, 0f);
            Page<IGamepageFunctionality>().SetPupilsTarget(tool);
            Page<IUIElement>().Hide();
            float x = cam.position.x;
            // Update is called by hand after Hide so the hidden page gets a chance to move the
            // camera.
            Page<IUIElement>().Update();
            Assert.Equal(x, cam.position.x);
            Assert.False(Page<ICameraFollowFunctionality>().IsScrollingNow());
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void MoverToAPointStraightAboveGetsThereStepByStep()
        {
            TestGame.Boot();
            Transform box = Obj("Box").transform;
            var mover = new GameObjectMover();

            // At least 2 tries means the box did not jump straight to y = 5, and under 1000 means
            // the mover reached it before the cap.
            Assert.InRange(Until(() => mover.SetObjectToPosition(box, new Vector3(0f, 5f, 0f))), 2, 999);
            Assert.Equal(5f, box.localPosition.y, 2);
        }

        [Fact]
        public void ItemDragCarriesTheItemWithTheCursorAndPutsItBack()
        {
            TestGame.Boot();
            // The canvas has no worldCamera, so screen points are used as world points: the item
            // sits at 640 + 100, 360 + 100, that is (740, 460).
            Obj("Canvas", 640f, 360f, 0f, typeof(RectTransform), typeof(Canvas));
            Transform cursor = Obj("Canvas/Cursor", 0f, 0f, 0f, typeof(RectTransform)).transform;
            Transform slot = Obj("Canvas/Slot", 100f, 100f, 0f, typeof(RectTransform)).transform;
            var item = Obj("Canvas/Slot/Item", 0f, 0f, 0f, typeof(RectTransform), typeof(Image), typeof(CanvasGroup), typeof(ItemDrag)).GetComponent<ItemDrag>();
            item.Cursor = cursor;
            item.Canvas = Get<Canvas>("Canvas");

            // The press lands on the item's own point, (740, 460), then moves to (300, 650).
            Host.Press(new Vector2(740f, 460f));
            Host.Move(new Vector2(300f, 650f));
            // While dragged the item hangs under the cursor, which has moved to the pointer, and
            // stops blocking raycasts.
            Assert.Equal(cursor, item.transform.parent);
            Assert.True(cursor.position == new Vector3(300f, 650f, 0f));
            Assert.False(item.GetComponent<CanvasGroup>().blocksRaycasts);

            Host.Release();
            // After the release the item is back under its slot and blocks raycasts again, and its
            // ItemDrag is disabled.
            Assert.Equal(slot, item.transform.parent);
            Assert.True(item.GetComponent<CanvasGroup>().blocksRaycasts);
            Assert.False(item.enabled);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void BorderAutoPutsItsObjectAtItsScreenCornerAtAwake()
        {
            TestGame.Boot();
            GameObject corner = Obj("Corner", 0f, 0f, 2f);
            // Inactive while C_BorderAuto is added and its my_position set, so the anchor is in
            // place when activation runs its Awake.
            corner.SetActive(false);
            corner.AddComponent<C_BorderAuto>().my_position = TextAnchor.UpperRight;
            corner.SetActive(true);

            // The expected upper-right corner: x = 5 × 1280 / 720 ≈ 8.89 and y = 5, with the z of
            // 2 given at creation kept.
            Assert.True(corner.transform.position == new Vector3(5f * 1280f / 720f, 5f, 2f));
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void OutlinesPulseWhenShownAndEachHidesWhenItsPartIsHealed()
        {
            TestGame.Boot();
            var outlines = new C_OutSide[2];
            for (int i = 0; i < 2; i++)
            {
                GameObject o = Obj("Outlines/Outline" + i, 0f, 0f, 0f, typeof(SpriteRenderer), typeof(C_OutSide));
                outlines[i] = o.GetComponent<C_OutSide>();
                Set(outlines[i], "mh_spRen", o.GetComponent<SpriteRenderer>());
            }
            // The outlines array goes to the C_OutSides on the Outlines parent, and the dirt part
            // is tied to outline 0.
            Set(Obj("Outlines", 0f, 0f, 0f, typeof(C_OutSides)).GetComponent<C_OutSides>(), "mmc_outSides", outlines);
            var part = Obj("Dirt", 0f, 0f, 0f, typeof(C_OutSidePart)).GetComponent<C_OutSidePart>();
            Set(part, "mc_outSite", outlines[0]);
            System.Func<int, float> alpha = i => outlines[i].GetComponent<SpriteRenderer>().color.a;
            Host.Frames(1);
            // One frame in, both outlines are fully transparent.
            Assert.Equal(0f, alpha(0) + alpha(1));

            // Shown through the static mc_this, which the C_OutSides created above must already
            // have set.
            C_OutSides.mc_this.f_Show(new List<int> { 0, 1 });
            Host.Frames(30);
            // Read again 10 frames later: a changed alpha shows that it keeps pulsing instead of
            // settling.
            float was = alpha(1);
            Host.Frames(10);
            Assert.True(alpha(0) > 0f && alpha(1) > 0f && alpha(1) != was);

            // Hiding the part fades only outline 0, its own; outline 1 keeps pulsing.
            part.f_Hide();
            Host.Frames(30);
            Assert.Equal(0f, alpha(0));
            Assert.True(alpha(1) > 0f);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void EffectControllerFadesAnImageInAndOutAndZoomsTheCamera()
        {
            TestGame.Boot();
            var image = Obj("Fade", 0f, 0f, 0f, typeof(Image)).GetComponent<Image>();
            image.color = new Color(0f, 0f, 0f, 0f);
            // From alpha 0 at 1.34 a second a full fade takes 1 / 1.34 ≈ 0.746 s, about 44.8
            // frames at 60 a second, so 44 or 45 tries.
            Assert.InRange(Until(() => EffectController.FadeIn(image)), 44, 45); // 1.34 a second
            Assert.InRange(Until(() => EffectController.FadeOut(image)), 44, 45);

            Camera cam = Camera.main;
            GameObject background = Obj("Background");
            // Zooming in must bring the size down to 4.5 and shrink the background below 0.95;
            // zooming out restores size 5 and a larger background.
            Until(() => EffectController.ZoomIn(cam, background, 4.5f));
            Assert.True(cam.orthographicSize <= 4.5f && background.transform.localScale.x < 0.95f);
            Until(() => EffectController.ZoomOut(cam, background, 5f));
            Assert.True(cam.orthographicSize >= 5f && background.transform.localScale.x > 0.95f);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void AlfaControllerFadesASpriteOutAndBackIn()
        {
            TestGame.Boot();
            var dirt = Obj("Dirt", 0f, 0f, 0f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();

            // AlfaIn takes 3 frames to bring the sprite's alpha down to 0.
            Assert.Equal(3, Until(() => AlfaController.AlfaIn(dirt)));
            Assert.Equal(0f, dirt.color.a);
            // AlfaOut with 0.5 needs only 1 frame to bring alpha back to 1.
            Assert.Equal(1, Until(() => AlfaController.AlfaOut(dirt, 0.5f)));
            Assert.Equal(1f, dirt.color.a);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void IdleAnimationsPlayEveryThreeSecondsUntilStopped()
        {
            TestGame.Boot();
            var brows = Obj("Head/Brows", 0f, 0f, 0f, typeof(Animator)).GetComponent<Animator>();
            var body = Obj("Body", 0f, 0f, 0f, typeof(Animator)).GetComponent<Animator>();
            var idle = new BaseAnimationController();
            idle.AddAnimators(new[] { brows, body });
            System.Func<int> played = () => Host.Triggers(brows).Count + Host.Triggers(body).Count;

            idle.StartPlayAnim();
            // 600 frames are 10 s, yet the two animators show only 3 triggers in all: one every
            // three seconds, and none at the start.
            Host.Frames(600);
            Assert.Equal(3, played());
            Assert.All(Host.Triggers(brows), t => Assert.Equal("PlayAnim", t));

            idle.StopPlayAnim();
            // After StopPlayAnim, 240 more frames add no trigger.
            Host.Frames(240);
            Assert.Equal(3, played());
            Assert.Empty(Host.Exceptions);
        }
    }
}
