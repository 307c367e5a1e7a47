/*
 * Drives the choose-level screen through taps: a shown patient's tap loads its clinic scene with
 * matching managers and music, and a healed patient gives its place to one not shown. A second
 * test boots from "MainMenu", a scene outside GameScene, and checks that it reaches choose-level
 * through its play button, and that a later load of LOADING keeps the same UI manager. Shown()
 * looks for the first four AnimalTypes values by their object paths under ChooseLevel/Animals.
 */
using System.Linq;
using Example;
using GameApp;
using GameCore.Managers;
using GameUI;
using StandIn;
using UnityEngine;
using Xunit;
using static Example.SceneData;
using static GameData.Enumerators;

namespace Tests
{
    public class ChooseLevelTests
    {
        /// <summary>
        /// Only the first four enum values, 0 to 3, are looked for; an animal whose object is
        /// absent or inactive is left out.
        /// </summary>
        static AnimalTypes[] Shown() =>
            Enumerable.Range(0, 4).Select(i => (AnimalTypes)i).Where(a => GameObject.Find("ChooseLevel/Animals/" + a) != null).ToArray();

        static string Music => GameObject.Find("au_music").GetComponent<AudioSource>().clip.name;

        [Fact]
        public void ATapOnAShownPatientLoadsItsSceneWithItsStateAndMusic()
        {
            // Seed 7 fixes which patients are shown, LION and GORILLA, so the tap below hits a
            // shown one.
            UnityEngine.Random.InitState(7);
            TestGame.Boot();
            Assert.Equal(new[] { AnimalTypes.LION, AnimalTypes.GORILLA }, Shown());

            Tap(GameObject.Find("ChooseLevel/Animals/LION"));

            // Single() also proves the tap played exactly one one-shot.
            Assert.Equal("Audio/Sounds/0_Common/0_selectAnimal", Host.OneShots(GameObject.Find("au_sound").GetComponent<AudioSource>()).Single().name);
            Assert.Equal("LION_SCENE", Host.ActiveScene);
            Assert.Equal(GameScene.LION_SCENE, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            Assert.IsType<LionProgressManager>(Game.Instance.GetManager<IPlayerProgressManager>());
            Assert.IsType<LionGamepage>(Game.Instance.GetManager<IUIManager>().GetCurrentPage());
            Assert.IsType<LionGameplayManager>(Game.Instance.GetManager<IGameplayManager>());
            // Straight after the tap the choose-level music is still set; the lion's replaces it
            // only after the frames below.
            Assert.Equal("Audio/Music/1_chooseLevel", Music);

            Host.Frames(240);
            Assert.Equal("Audio/Music/3_MusicLion", Music);
            Assert.True(GameObject.Find("au_music").GetComponent<AudioSource>().isPlaying);

            // the treatment's end as BaseGameplayController makes it: the chosen patient healed, back to the choice,
            // where the treated patient gives its place to one not shown
            var players = Game.Instance.GetManager<IPlayerManager>();
            players.HealAnimal();
            Assert.Equal(AnimalTypes.LION, players.GetAnimals().Last());
            // Timers are stopped before the load so none of the clinic's keeps running into the
            // next scene.
            Game.Instance.GetManager<ITimerManager>().StopAllTimers();
            Game.Instance.GetManager<ISceneManager>().StartLoadingNewScene(GameScene._1_CHOOSE_LEVEL);
            // Two frames cover the end-of-frame scene swap and the new objects' Start.
            Host.Frames(2);
            AnimalTypes[] shown = Shown();
            Assert.Equal(2, shown.Length);
            Assert.Contains(AnimalTypes.GORILLA, shown);
            Assert.DoesNotContain(AnimalTypes.LION, shown);
            Assert.Empty(Host.Exceptions);
        }

        [Fact]
        public void ASceneNamedOutsideGameSceneTakesTheStartedScenesStateAndLoadingChangesNone()
        {
            TestGame.Boot("MainMenu");

            var menu = Game.Instance.GetManager<IUIManager>();
            Assert.IsType<MainMenuPage>(menu.GetCurrentPage());

            Tap(GameObject.Find("MainMenu/PlayButton"));
            Host.Frames(2);

            Assert.Equal(GameScene._1_CHOOSE_LEVEL, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            var chooseLevel = Game.Instance.GetManager<IUIManager>();
            Assert.IsType<ChooseGamePage>(chooseLevel.GetCurrentPage());
            Assert.Equal(2, Shown().Length);

            // Assert.Same below shows that LOADING installs no page manager of its own: the one
            // from choose-level stays.
            Game.Instance.GetManager<ISceneManager>().StartLoadingNewScene(GameScene.LOADING);
            Host.Frames(2);
            Assert.Equal(GameScene.LOADING, Game.Instance.GetManager<ISceneManager>().GetCurrentScene());
            Assert.Same(chooseLevel, Game.Instance.GetManager<IUIManager>());
            Assert.Empty(Host.Exceptions);
        }
    }
}
