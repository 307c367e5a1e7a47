/*
 * Laser: a rubbing tool for the LASER phase that fades CariesPart4 objects and reports
 * CARIES_PART_4 progress; Start also records the local position of its parent.
 */
using GameData;
using static GameData.Enumerators;

/// <summary>
/// лазер: засвечивает пломбу, сбрасывая альфу
/// </summary>
public class LaserComponent : RubbingToolComponent
{
    protected override GamePhases Phase { get { return GamePhases.LASER; } }
    protected override string TargetName { get { return "CariesPart4"; } }
    protected override TypeOfDisease Disease { get { return TypeOfDisease.CARIES_PART_4; } }

    protected override void Start()
    {
        base.Start();
        PositionHolder.SetLaserStartPosition(gameObject.transform.parent.localPosition);
    }
}
