/*
 * Queries and toggles camera following; BaseGamepage forwards these calls to CameraFollow.
 */
namespace GameCore.Managers
{
    public interface ICameraFollowFunctionality
    {
        bool IsScrollingNow();
        bool IsFollowing();
        void SwitchFollowPossibility();
    }
}
