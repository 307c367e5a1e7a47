/*
 * Treats the hippo in its clinic. HippoScene.Steps yields each tool's icon name as the host's
 * hands reach it; running all of it treats the hippo to the end, while PlayUntil stops the hands
 * at a chosen tool so one step can be checked alone: the lamp's draw order while dragged, the
 * phase moving on once per goal, the x-ray tapped outside its phase, and a used tampon that cleans
 * no more and lands in the bin.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using GameApp;
using GameCore.Managers;
using StandIn;
using UnityEngine;
using Xunit;
using static GameData.Enumerators;

namespace Tests
{
    public class HippoTests
    {
        static Transform StartHippo()
        {
            TestGame.OpenClinic(GameScene.HIPPO_SCENE);
            Host.Frames(1);
            return GameObject.Find("Game").transform;
        }

        // the host's hands up to the moment the tool's icon shows
        static void PlayUntil(string tool)
        {
            // Leaving the loop at the matching name stops asking for steps, so nothing past that
            // tool happens; a name never shown plays every step.
            foreach (string shown in HippoScene.Steps())
                if (shown == tool) return;
        }

        static GamePhases Phase => Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState();

        [Fact]
        public void TheHippoIsTreatedToTheEndToolAfterTool()
        {
            Transform game = StartHippo();
            Animator mouth = game.Find("LargeCharacter/Head/Mouth/Open").GetComponent<Animator>();

            // ToList drains Steps, so every step runs here, and the frames that follow let the end
            // of the treatment play out.
            var shown = HippoScene.Steps().ToList();
            Host.Frames(600);

            Assert.Equal(new[] { "Toothbrush_Gippo", "Ultraviolettool", "StoneTool", "XrayScreen", "Syringe", "Knife", "Tampon", "Spray" }, shown);
            Assert.Equal(2, Host.Integer(mouth, "Play"));
            Assert.Equal("_1_CHOOSE_LEVEL", Host.ActiveScene);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void TheLampStaysRaisedWhileDraggedAndGoesBackDownWhenLetGo()
        {
            StartHippo();
            PlayUntil("Ultraviolettool");
            GameObject lamp = GameObject.Find("Game/Table_First/Ultraviolettool");
            SpriteRenderer sprite = lamp.GetComponent<SpriteRenderer>();
            // Kept so the test can check that the order returns to it after the lamp is let go.
            int baseLayer = sprite.sortingOrder;

            SceneData.Drag(lamp, new[] { Vector3.zero, new Vector3(1f, 0f, 0f) }, 5, false);
            // While held the lamp draws at -10, whatever its order on the table.
            Assert.Equal(-10, sprite.sortingOrder);
            Host.Release();
            Assert.Equal(baseLayer, sprite.sortingOrder);
        }

        [Fact]
        public void WhiteningAndStonesGoneOnPastTheirGoalsMoveThePhaseOnOnce()
        {
            StartHippo();
            var gameplay = Game.Instance.GetManager<IGameplayManager>();
            // 306 dirt updates end the brushing so that the whitening phase has begun.
            for (int i = 0; i < 306; i++) gameplay.UpdatePlayerProgress(TypeOfDisease.DIRT);

            // 310 updates each, past the goals, must move the phase on just one step at a time:
            // whitening ends on CLEANING_STONES and stones on RENTGEN, never further.
            for (int i = 0; i < 310; i++) gameplay.UpdatePlayerProgress(TypeOfDisease.WHITING);
            Assert.Equal(GamePhases.CLEANING_STONES, Phase);
            for (int i = 0; i < 310; i++) gameplay.UpdatePlayerProgress(TypeOfDisease.STONES);
            Assert.Equal(GamePhases.RENTGEN, Phase);
        }

        [Fact]
        public void TheXrayMachineTappedOutsideItsPhaseDoesNothing()
        {
            Transform game = StartHippo();
            GameObject xRay = game.Find("Xray").gameObject, screen = game.Find("XrayScreen").gameObject;
            // Two seconds in, still in the brushing phase.
            Host.Frames(120);

            // the machine shown while the teeth are brushed
            xRay.SetActive(true);
            xRay.transform.localPosition = new Vector3(1f, 2f, 0f);
            Host.Frames(2);
            SceneData.Tap(xRay);
            Host.Frames(120);
            Assert.Equal(GamePhases.TOOTH_BRUSH, Phase);
            Assert.False(screen.activeSelf);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void AUsedTamponCleansNoMoreAndGoesToTheBinWhenLaidOnIt()
        {
            Transform game = StartHippo();
            PlayUntil("Tampon");
            GameObject tampon = GameObject.Find("Game/Table_Fourth/TamponBasket/Tampon");
            SpriteRenderer pus = game.Find("LargeCharacter/Pus").GetComponent<SpriteRenderer>();

            // held on the pus far longer than it takes to use it up
            SceneData.Drag(tampon, new[] { pus.transform.position }, 180, false);
            Assert.True(tampon.transform.Find("Used").GetComponent<SpriteRenderer>().enabled);
            // 0.7 is where the pus stays once the tampon is spent; checked again after the bin to
            // show nothing more was cleaned.
            Assert.Equal(0.7f, pus.color.a, 4);

            // Moves the held tampon to world point (-3, -1.5) and holds it there 120 frames before
            // letting go.
            Host.Move(SceneData.ScreenOf(new Vector3(-3f, -1.5f)));
            Host.Frames(120);
            Host.Release();
            Host.Frames(60);
            // parent.parent, since the tampon ends under a child of the Bin object rather than
            // under Bin itself.
            Assert.Equal(game.Find("Bin"), tampon.transform.parent.parent);
            Assert.False(tampon.GetComponent<DragHandler>().enabled);
            Assert.Equal(0.7f, pus.color.a, 4);
            Assert.Empty(Host.Exceptions);
        }
    }
}
