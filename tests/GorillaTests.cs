/*
 * Treats the gorilla in its clinic: Treat's host drags must show the tools' icons in a fixed
 * order, close the mouth and return to choose-level, and bracing chosen teeth must grow a wire
 * only between braced neighbours. OpenClinic loads the scene and lets 199 frames pass before any
 * drag.
 */
using Example;
using GameApp;
using GameCore.Managers;
using StandIn;
using UnityEngine;
using Xunit;
using static GameData.Enumerators;

namespace Tests
{
    public class GorillaTests
    {
        const string MOUTH = "Game/LargeCharacter/Head/Mouth";

        static void OpenClinic()
        {
            TestGame.OpenClinic(GameScene.GORILLA_SCENE);
            Host.Frames(199);
        }

        [Fact]
        public void HostsDragsTreatTheGorillaToTheEnd()
        {
            OpenClinic();
            Animator mouth = GameObject.Find(MOUTH + "/Open").GetComponent<Animator>();

            var icons = GorillaScene.Treat();
            Host.Frames(600);

            Assert.Equal(new[] { "Pincet", "Toothbrush_Gorilla", "Ultraviolettool", "StoneTool", "Breckets" }, icons);
            Assert.Equal(2, Host.Integer(mouth, "Play"));
            Assert.Equal(GameScene._1_CHOOSE_LEVEL, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void WireGrowsOnlyBetweenBracedNeighbours()
        {
            OpenClinic();
            GorillaScene.CleanTeeth();

            // Teeth 0, 1 and 3 braced and 2 left out: only the 0–1 pair are both braced
            // neighbours, so just wire Top/0 may exist.
            GorillaScene.Brace("Up/0", "Up/1", "Up/3");

            Assert.NotNull(GameObject.Find(MOUTH + "/Open/Teeth/Up/3/Brecket"));
            // A scale of at least 1.4 shows that the wire between 0 and 1 actually grew.
            Assert.True(GameObject.Find(MOUTH + "/Brackets/Top/0/Line").transform.localScale.x >= 1.4f);
            Assert.All(new[] { 1, 2, 3 }, i => Assert.Null(GameObject.Find(MOUTH + "/Brackets/Top/" + i)));
            Assert.Empty(Host.Exceptions);
        }
    }
}
