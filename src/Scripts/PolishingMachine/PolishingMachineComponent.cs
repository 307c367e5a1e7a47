/*
 * Sets up the shared rubbing-tool behaviour for the polishing phase: it targets objects named
 * "Polish", reports POLISHING progress and overrides Rate with 0.004. After the base Start it
 * records the tool's own local start position.
 */
using GameData;
using static GameData.Enumerators;

/// <summary>
/// полировочная машинка: полирует зубы, два пятна по 251 шагу
/// </summary>
public class PolishingMachineComponent : RubbingToolComponent
{
    protected override GamePhases Phase { get { return GamePhases.POLISHING; } }
    protected override string TargetName { get { return "Polish"; } }
    protected override TypeOfDisease Disease { get { return TypeOfDisease.POLISHING; } }

    protected override float Rate
    {
        get { return 0.004f; }
    }

    protected override void Start()
    {
        base.Start();
        PositionHolder.SetPolishingMachineToolStartPosition(gameObject.transform.localPosition);
    }
}
