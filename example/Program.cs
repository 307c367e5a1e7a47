/*
 * Plays the game from its first scene through every patient shown. Main seeds the random
 * generator, boots through Scenes.Boot and prints what the managers and services report. Each pass
 * of the loop asks Shown which patient objects stand on the choose-level screen and taps the first
 * one not yet treated. It then hands the clinic to the matching Treat, letting frames run before
 * and after. State needs the game booted and reads the active scene, the current UI page and the
 * music clip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameApp;
using GameCore.Managers;
using StandIn;
using UnityEngine;
using static GameData.Enumerators;

namespace Example
{
    // Runs the game on the engine stand-in: boots the choose-level scene, then taps a patient shown, treats it to the
    // end and comes back, until every patient was treated, printing what the game did.
    public static class Program
    {
        static void Say(string line) => Console.WriteLine("[host] " + line);

        static string Music => GameObject.Find("au_music").GetComponent<AudioSource>().clip?.name;

        /// <summary>
        /// Needs Game.Instance booted and a current page, since GetType() is called on whatever
        /// GetCurrentPage returns.
        /// </summary>
        static string State() =>
            "scene " + Host.ActiveScene + ", page " + Game.Instance.GetManager<IUIManager>().GetCurrentPage().GetType().Name
            + ", music " + Music;

        public static void Main(string[] args)
        {
            // A fixed seed makes UnityEngine.Random repeat the same sequence, so runs with the
            // same argument play alike; a first argument that is not an integer makes int.Parse
            // throw.
            UnityEngine.Random.InitState(args.Length > 0 ? int.Parse(args[0]) : 7);
            Say("loading the first scene _1_CHOOSE_LEVEL");
            Scenes.Boot();
            Say("game initialised: timer " + Game.Instance.GetManager<ITimerManager>().IsInited + ", scene " + Game.Instance.GetManager<ISceneManager>().IsInited
                + ", _YManager " + (GameObject.Find("_YManager") != null));
            Say(State() + ", playing " + GameObject.Find("au_music").GetComponent<AudioSource>().isPlaying);
            // Only Android method names starting with a capital letter are listed. Each analytics
            // event must hold a '(', because Substring(0, -1) throws; "Open(x)" prints as "Open".
            Say("services at boot: ad SDK " + string.Join(", ", Host.AndroidCalls.Select(c => c.method).Where(m => char.IsUpper(m[0])))
                + "; analytics " + string.Join(", ", Host.AnalyticsEvents.Select(e => e.Substring(0, e.IndexOf('(')))));

            var treated = new List<AnimalTypes>();
            while (treated.Count < 4)
            {
                var shown = Shown();
                Say("patients shown: " + string.Join(", ", shown));
                // With no untreated patient shown, FirstOrDefault falls back to the enum's zero
                // value, and the check below ends the loop when that value has already been
                // treated.
                AnimalTypes animal = shown.FirstOrDefault(a => !treated.Contains(a));
                if (treated.Contains(animal)) break;

                Say("tapping " + animal);
                SceneData.Tap(GameObject.Find("ChooseLevel/Animals/" + animal));
                Host.Frames(200);
                Say(State());
                Say("managers: " + Game.Instance.GetManager<IPlayerProgressManager>().GetType().Name + ", "
                    + Game.Instance.GetManager<IUIManager>().GetType().Name + ", " + Game.Instance.GetManager<IGameplayManager>().GetType().Name);

                Treat(animal);
                Host.Frames(600);
                Say("after the treatment: " + State());
                treated.Add(animal);
            }
            Say("errors in the game's scripts: " + Host.Exceptions.Count);
        }

        static List<AnimalTypes> Shown() =>
            Enumerable.Range(0, 4).Select(i => (AnimalTypes)i).Where(a => GameObject.Find("ChooseLevel/Animals/" + a) != null).ToList();

        static void Treat(AnimalTypes animal)
        {
            switch (animal)
            {
                case AnimalTypes.CROCODILE: CrocodileScene.Treat(); break;
                case AnimalTypes.LION: LionScene.Treat(); break;
                case AnimalTypes.GIPPO: HippoScene.Treat(); break;
                case AnimalTypes.GORILLA: GorillaScene.Treat(); break;
            }
        }
    }
}
