/*
 * Progress manager that Game ticks each frame; it tracks a target object and moves through states.
 */
using UnityEngine;

namespace GameCore.Managers
{
    public interface IPlayerProgressManager : IManager, IUpdateable
    {
        void UpdateProgress();
        void SetNextState();
        void SetTargetObject(GameObject obj);
        void DeactivateListeners();
    }
}
