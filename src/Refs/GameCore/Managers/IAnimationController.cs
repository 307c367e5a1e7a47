/*
 * Starts and stops animation on the Animator components added to it.
 */
using UnityEngine;

namespace GameCore.Managers
{
    public interface IAnimationController
    {
        void StartPlayAnim();
        void StopPlayAnim();
        void AddAnimators(Animator[] anim);
    }
}
