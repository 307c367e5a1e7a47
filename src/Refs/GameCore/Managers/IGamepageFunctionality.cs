/*
 * Callbacks that tools and progress code make on the current patient page: progress sound,
 * phase-end gating, effects, the bin, the gaze target and tool use.
 */
using UnityEngine;

namespace GameCore.Managers
{
    public interface IGamepageFunctionality
    {
        void PlayerProgressUpdated(bool isUpdated);
        void SetReadyToChangeState(bool isReady);
        void PhaseEnded(int phase);
        void PlayEffect(Vector3 position);
        void BinControll(bool isShow);
        void SetPupilsTarget(GameObject target);
        void SetToolUsage(string toolName);
    }
}
