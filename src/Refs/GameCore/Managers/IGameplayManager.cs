/*
 * Reports the current gameplay phase and takes progress reports by disease type.
 */
using static GameData.Enumerators;

namespace GameCore.Managers
{
    public interface IGameplayManager : IManager
    {
        GamePhases GetCurrentGameState();
        void UpdatePlayerProgress(TypeOfDisease type);
    }
}
