/*
 * Exercises the crocodile clinic through simulated drags and taps. One test goes from the
 * choose-level tap to the healed crocodile at the end of the queue; the others check guards: a
 * tool moved before it is usable or outside its phase changes nothing, the wrong tool held past a
 * wait replays the progress icon, the bar pushed past its last state throws nothing, and a part
 * put back early ends nothing. Game_ resolves paths under the scene's "Game" object, so it only
 * works once that scene is loaded.
 */
using System;
using System.Linq;
using Example;
using GameApp;
using GameCore.Managers;
using GameUI;
using StandIn;
using UnityEngine;
using Xunit;
using static GameData.Enumerators;

namespace Tests
{
    public class CrocodileTests
    {
        static Transform Game_(string path) => GameObject.Find("Game").transform.Find(path);

        static void WaitFor(Func<bool> done)
        {
            // Gives up after 1200 frames without failing; the assertion that follows is what
            // catches a condition never met.
            for (int i = 0; i < 1200 && !done(); i++) Host.Frames(1);
        }

        // the crocodile's clinic loaded as its page loads it, the brush made usable
        static void LoadCrocodile()
        {
            TestGame.OpenClinic(GameScene.CROCODILE_SCENE);
            SceneData.WaitFor("Toothbrush");
        }

        static float Alpha(string spot) => CrocodileScene.Spot(spot).GetComponent<SpriteRenderer>().color.a;

        [Fact]
        public void TappedCrocodileIsTreatedWithEachToolToTheEnd()
        {
            // Seed 1 makes the crocodile one of the shown patients, so the tap below finds its
            // object.
            UnityEngine.Random.InitState(1);
            TestGame.Boot();
            SceneData.Tap(GameObject.Find("ChooseLevel/Animals/CROCODILE"));
            Host.Frames(2);
            Assert.IsType<CrocodileGamepage>(Game.Instance.GetManager<IUIManager>().GetCurrentPage());
            Animator mouth = GameObject.Find("Game/LargeCharacter/Head/Mouth/Open").GetComponent<Animator>();
            Transform teeth = mouth.transform;

            CrocodileScene.Treat();
            // Teeth 1, 3 and 8 carry dirt and teeth 2, 6 and 9 carry four caries parts each; every
            // one must be inactive after the treatment.
            Assert.All(new[] { 1, 3, 8 }, t => Assert.False(teeth.Find("Tooth" + t + "/Dirt").gameObject.activeSelf));
            for (int part = 1; part <= 4; part++)
                Assert.All(new[] { 2, 6, 9 }, t => Assert.False(teeth.Find("Tooth" + t + "/CariesPart" + part).gameObject.activeSelf));
            WaitFor(() => Host.ActiveScene == "_1_CHOOSE_LEVEL");

            // healed: the crocodile went to the end of the queue (seen before the choose-level scene's first frame)
            Assert.Equal(AnimalTypes.CROCODILE, Game.Instance.GetManager<IPlayerManager>().GetAnimals().Last());
            Host.Frames(2);
            // The mouth's "Play" integer ends at 2, the same closing value the other clinics' full
            // treatments check.
            Assert.Equal(2, Host.Integer(mouth, "Play"));
            Assert.Equal(GameScene._1_CHOOSE_LEVEL, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            Assert.IsType<ChooseGamePage>(Game.Instance.GetManager<IUIManager>().GetCurrentPage());
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void ToolNotYetUsableOrOutOfItsPhaseDoesNothing()
        {
            LoadCrocodile();
            CrocodileScene.FirstTable();

            // the air tool has come in, but is not usable yet: let go over its point, it is not fixed there
            GameObject air = Game_("WaterAndAirTool/AirToolDragger/AirTool").gameObject;
            // Waits until the dragger is enabled, that is until the air tool has come in, before
            // trying it.
            WaitFor(() => air.transform.parent.GetComponent<AirToolDragComponent>().enabled);
            Assert.False(air.GetComponent<AirToolComponent>().IsUsable);
            // Dropped over its point for 20 frames while IsUsable is false, the tool must stay
            // under its dragger.
            SceneData.Drag(air, new[] { CrocodileScene.Spot("AirPoint").position }, 20);
            Assert.Equal("AirToolDragger", air.transform.parent.name);
            CrocodileScene.SetAir();
            Assert.Equal("AirPoint", air.transform.parent.name);

            // the bormachine's phase: the plomba, usable out of its phase, leaves the caries
            WaitFor(() => Game_("Table_Second/Bormachine/BorRotation").GetComponent<BorMachineComponent>().IsUsable);
            // A further second inside the bormachine phase before the plomba is tried.
            Host.Frames(60);
            GameObject gel = Game_("Table_Second/PlombaTool/Spoon/Gel").gameObject;
            // Forced usable so that only the phase check can stop it.
            gel.GetComponent<PlombaToolComponent>().IsUsable = true;
            Vector3 caries = CrocodileScene.Spot("Tooth2/CariesPart3").position;
            // Rubs the gel down onto the caries, one unit up and back, so any effect would have
            // had the chance to show.
            SceneData.Drag(gel, new[] { caries, caries + new Vector3(0f, 1f, 0f), caries }, 15);

            // Alpha 1 means the caries part was not faded at all.
            Assert.Equal(1f, Alpha("Tooth2/CariesPart3"));
            Assert.Equal(GamePhases.BORMACHINE, Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState());
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void WrongToolHeldPastTheCoolDownReplaysTheToolIcon()
        {
            LoadCrocodile();
            Animator icon = Game_("ProgressBarHolder/ProgressBar/progressIconBg").GetComponent<Animator>();
            // Counted first so that only the triggers caused below are compared.
            int hints = Host.Triggers(icon).Count;

            // the brush is the tool to use: held for 9 s, no hint
            SceneData.Drag(Game_("Table_First/Toothbrush").gameObject, new Vector3[0], 0, false);
            Host.Frames(540);
            Host.Release();
            Assert.Equal(hints, Host.Triggers(icon).Count);

            // the zond held for 8.3 s: the icon plays once again
            SceneData.Drag(Game_("Table_First/Zond").gameObject, new Vector3[0], 0, false);
            Host.Frames(500);
            Host.Release();
            // Past the cool-down exactly one more trigger came, "PlayAnim" by the check below.
            Assert.Equal(hints + 1, Host.Triggers(icon).Count);
            Assert.Equal("PlayAnim", Host.Triggers(icon).Last());
        }

        [Fact]
        public void TheBarCalledOnPastItsLastStateStaysOnIt()
        {
            LoadCrocodile();
            var progress = Game.Instance.GetManager<IPlayerProgressManager>();
            // Twelve advances, 70 frames apart, carry the bar past its last state before a new
            // target is set on it.
            for (int i = 0; i < 12; i++)
            {
                progress.SetNextState();
                Host.Frames(70);
            }

            progress.SetTargetObject(Game_("Table_First/Zond").gameObject);
            Host.Frames(600);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void PartPutBackBeforeItIsDoneEndsNothingUntilItIsDone()
        {
            LoadCrocodile();
            GameObject zond = Game_("Table_First/Zond").gameObject;
            // The probe is lifted one unit and let go before its part is done, so the scene must
            // stay on the first table.
            SceneData.Drag(zond, new[] { zond.transform.position + new Vector3(0f, 1f, 0f) });
            Host.Frames(200);
            Assert.True(Game_("Table_First").gameObject.activeSelf);
            Assert.False(Game_("WaterAndAirTool").gameObject.activeSelf);

            // Finishing the first table's part properly is what moves the scene on to the water
            // and air tool.
            CrocodileScene.FirstTable();
            Host.Frames(200);
            Assert.False(Game_("Table_First").gameObject.activeSelf);
            Assert.True(Game_("WaterAndAirTool").gameObject.activeSelf);
            Assert.Empty(Host.Exceptions);
        }
    }
}
