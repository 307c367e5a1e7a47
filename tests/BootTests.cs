/*
 * Boots the game and checks where it settles after its first frames: the choose-level state and
 * page, inited timer and player managers, music playing, and no exception recorded by the host.
 */
using GameApp;
using GameCore.Managers;
using GameUI;
using StandIn;
using UnityEngine;
using Xunit;
using static GameData.Enumerators;

namespace Tests
{
    public class BootTests
    {
        [Fact]
        public void StartEndsOnTheChooseLevelStateWithItsPage()
        {
            TestGame.Boot();
            // Three frames let the boot's deferred scene load finish and the loaded objects get
            // their Start.
            Host.Frames(3);

            Assert.Equal(GameScene._1_CHOOSE_LEVEL, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            Assert.IsType<ChooseGamePage>(Game.Instance.GetManager<IUIManager>().GetCurrentPage());
            Assert.True(Game.Instance.GetManager<ITimerManager>().IsInited);
            Assert.True(Game.Instance.GetManager<IPlayerManager>().IsInited);
            Assert.True(GameObject.Find("au_music").GetComponent<AudioSource>().isPlaying);
            Assert.NotNull(GameObject.Find("_YManager"));
            Assert.Empty(Host.Exceptions);
        }
    }
}
