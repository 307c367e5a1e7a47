/*
 * Picks one registered Animator at random every three seconds and fires its "PlayAnim" trigger,
 * driven by the shared timer manager. StartPlayAnim and StopPlayAnim add and remove that repeating
 * callback, and AddAnimators fills the pool it picks from.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameCore.Managers
{
    public class BaseAnimationController : IAnimationController
    {
        protected List<Animator> animators;
        protected ITimerManager _timer;

        private System.Random _random;

        public BaseAnimationController()
        {
            animators = new List<Animator>();
            _timer = GameApp.Game.Instance.GetManager<ITimerManager>();
            _random = new System.Random();
        }

        #region PUBLIC_METHODS
        //
        // StartPlayAnim
        //
        // Star player for Animatros
        //
        public void StartPlayAnim()
        {
            // Registers the random picker with a 3-second interval and the repeat flag set, so it
            // keeps firing until StopPlayAnim removes it.
            _timer.AddTimer(StartPlayAnimationsRandomly, null, 3f, true);
        }

        //
        // StopPlayAnim
        //
        // Stop play on Animators
        //
        public void StopPlayAnim()
        {
            // Stops the timer by passing the same method as StartPlayAnim registered, so both must
            // keep referring to StartPlayAnimationsRandomly.
            _timer.StopTimer(StartPlayAnimationsRandomly);
        }

        //
        // AddAnimators
        //
        // Add array of Animators
        //
        public void AddAnimators(Animator[] anim)
        {
            // Rebuilds the list if it was cleared; duplicates are not filtered, so adding an
            // Animator twice doubles its chance of being picked.
            if (animators == null) animators = new List<Animator>();

            for (int i = 0; i < anim.Length; i++)
            {
                animators.Add(anim[i]);
            }
        }
        #endregion

        private void StartPlayAnimationsRandomly(object obj)
        {
            // With no Animators registered, the timer tick does nothing instead of indexing an
            // empty list.
            if (animators == null || animators.Count == 0) return;

            // The upper bound is exclusive, so n runs from 0 to Count-1.
            int n = _random.Next(0, animators.Count);
            animators[n].SetTrigger("PlayAnim");
        }
    }
}
