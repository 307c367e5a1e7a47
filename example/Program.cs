using System;
using System.Linq;
using GameApp;
using GameCore.Managers;
using StandIn;
using UnityEngine;

namespace Example
{
    // Runs the game on the engine stand-in: boots the choose-level scene, taps a patient shown and prints what the game did.
    public static class Program
    {
        static void Say(string line) => Console.WriteLine("[host] " + line);

        public static void Main(string[] args)
        {
            Say("loading the first scene _1_CHOOSE_LEVEL");
            Scenes.Boot();
            Say("music playing " + GameObject.Find("au_music").GetComponent<AudioSource>().isPlaying);
            Say("scene " + Host.ActiveScene + ", page " + Game.Instance.GetManager<IUIManager>().GetCurrentPage().GetType().Name
                + ", music " + GameObject.Find("au_music").GetComponent<AudioSource>().clip);
        }
    }
}
