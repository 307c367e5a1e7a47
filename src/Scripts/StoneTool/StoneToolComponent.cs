/*
 * Sets up the shared rubbing-tool behaviour for tartar cleaning: the CLEANING_STONES phase,
 * targets named "Stones" and STONES progress. After the base Start it records the parent's local
 * position as the start position, not the tool's own.
 */
using GameData;
using static GameData.Enumerators;

/// <summary>
/// инструмент для снятия зубного камня
/// </summary>
public class StoneToolComponent : RubbingToolComponent
{
    protected override GamePhases Phase { get { return GamePhases.CLEANING_STONES; } }
    protected override string TargetName { get { return "Stones"; } }
    protected override TypeOfDisease Disease { get { return TypeOfDisease.STONES; } }

    protected override void Start()
    {
        base.Start();
        PositionHolder.SetStoneToolStartPosition(gameObject.transform.parent.localPosition);
    }
}
