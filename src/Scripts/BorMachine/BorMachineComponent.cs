/*
 * Drill: a rubbing tool for the BORMACHINE phase that fades CariesPart2 objects and reports
 * CARIES_PART_2 progress; Start also records the local position of its parent.
 */
using GameData;
using static GameData.Enumerators;

/// <summary>
/// бормашина: высверливает кариес, сбрасывая альфу
/// </summary>
public class BorMachineComponent : RubbingToolComponent
{
    protected override GamePhases Phase { get { return GamePhases.BORMACHINE; } }
    protected override string TargetName { get { return "CariesPart2"; } }
    protected override TypeOfDisease Disease { get { return TypeOfDisease.CARIES_PART_2; } }

    protected override void Start()
    {
        base.Start();
        PositionHolder.SetBormachinePosition(gameObject.transform.parent.localPosition);
    }
}
