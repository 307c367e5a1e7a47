/*
 * Treats the lion in its clinic. LionScene.Use plays one tool and returns its name, so using all
 * of Tools in order treats the lion to the end; the other tests stop after a few tools to check
 * edge cases: the brush let go on the frame brushing ends, a new tooth dropped on a slot of the
 * wrong type, and an emptied syringe that heals nothing until refilled.
 */
using System.Linq;
using Example;
using GameApp;
using GameCore.Managers;
using StandIn;
using UnityEngine;
using Xunit;
using static Example.SceneData;
using static GameData.Enumerators;

namespace Tests
{
    public class LionTests
    {
        const string MOUTH = "Game/LargeCharacter/Head/Mouth/Open/";

        // the lion's clinic, loaded through the game
        static void LoadLion()
        {
            TestGame.OpenClinic(GameScene.LION_SCENE);
            // One frame so the scene's objects have run Start before the first tool is used.
            Host.Frames(1);
        }

        [Fact]
        public void TheLionIsTreatedWithEachToolInTurnUntilItsMouthClosesAndTheChooseLevelIsBack()
        {
            LoadLion();
            Animator mouth = GameObject.Find(MOUTH.TrimEnd('/')).GetComponent<Animator>();
            AudioSource sound = GameObject.Find("au_sound").GetComponent<AudioSource>();

            // Select calls Use for every tool in order; the array equals Tools only if each call
            // returned the name of the tool it was given.
            Assert.Equal(LionScene.Tools, LionScene.Tools.Select(LionScene.Use).ToArray());
            Host.Frames(400);

            Assert.Equal(2, Host.Integer(mouth, "Play"));
            Assert.Contains(Host.OneShots(sound), clip => clip.name.EndsWith("13_EffectFinish"));
            Assert.Equal(GameScene._1_CHOOSE_LEVEL, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void TheBrushLetGoTheFrameTheLastPlaqueGoesStillBringsTheSyringe()
        {
            LoadLion();
            LionScene.Use("Pincet");
            WaitFor("Toothbrush_Lion");
            // Brushes between (-1.5, 2) and (-0.5, 2) for 130 frames and keeps holding, so the
            // release below is timed by the test.
            Drag(GameObject.Find("Game/Table_First/Toothbrush_Lion"), new[] { new Vector3(-1.5f, 2f), new Vector3(-0.5f, 2f) }, 130, release: false);
            Host.Move(ScreenOf(new Vector3(0.5f, 2f)));
            // Keeps the brush moving one frame at a time, at most 200, until the phase leaves
            // TOOTH_BRUSH, then lets go on that same frame.
            for (int i = 0; i < 200 && Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState() == GamePhases.TOOTH_BRUSH; i++) Host.Frames(1);
            Host.Release();

            Assert.Equal("Syringe", WaitFor("Syringe"));
            Assert.True(GameObject.Find("Game/Table_Second/Syringe/SyringePointer").GetComponent<SyringeComponent>().IsUsable);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void ANewToothOfTheWrongTypeDoesNotGoIntoASlot()
        {
            LoadLion();
            // The first four tools bring the scene to the new-tooth step.
            foreach (string tool in LionScene.Tools.Take(4)) LionScene.Use(tool);
            WaitFor("NewTooth");

            // New tooth 0 over slot 0 is the wrong type: the tooth stays out and the slot's
            // collider stays on.
            LionScene.SetTooth(0, 0);
            Assert.True(LionScene.NewTeeth[0].activeSelf);
            Assert.True(LionScene.Slots[0].GetComponent<BoxCollider2D>().enabled);

            // Over slot 1 it fits: the loose tooth is hidden, slot 1 stops taking drops and shows
            // its own Tooth.
            LionScene.SetTooth(0, 1);
            Assert.False(LionScene.NewTeeth[0].activeSelf);
            Assert.False(LionScene.Slots[1].GetComponent<BoxCollider2D>().enabled);
            Assert.True(LionScene.Slots[1].transform.Find("Tooth").gameObject.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void AnEmptySyringeHealsNothingUntilRefilled()
        {
            LoadLion();
            foreach (string tool in LionScene.Tools.Take(2)) LionScene.Use(tool);
            WaitFor("Syringe");
            GameObject syringe = GameObject.Find("Game/Table_Second/Syringe");
            Transform medicine = syringe.transform.Find("Medicine");
            Transform bar = GameObject.Find("Game/ProgressBarHolder/ProgressBar/progressBar_value").transform;
            Vector3 target = GameObject.Find(MOUTH + "InjectTarget").transform.position;

            // Held on the injection target for 120 frames, long enough to empty the syringe.
            Drag(syringe, new[] { target }, 120, release: false);
            // The bar's width once the syringe is empty; 120 more frames on the target must leave
            // it unchanged.
            float emptied = bar.localScale.x;
            Host.Frames(120);
            Assert.Equal(0f, medicine.localScale.y);
            Assert.Equal(emptied, bar.localScale.x);

            // Touching the refiller before going back to the target for 60 frames refills the
            // syringe, so healing resumes and the medicine is partly used again.
            Drag(syringe, new[] { GameObject.Find("Game/Table_Second/Refiller").transform.position, target }, 60);
            Assert.True(bar.localScale.x > emptied);
            Assert.True(medicine.localScale.y < 1f);
            Assert.Empty(Host.Exceptions);
        }
    }
}
