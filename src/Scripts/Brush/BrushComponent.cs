using GameData;
using static GameData.Enumerators;

/// <summary>
/// зубная щетка: чистит налёт, пока она в руке
/// </summary>
public class BrushComponent : RubbingToolComponent
{
    //щетка в руке
    public bool isInHand;

    protected override GamePhases Phase { get { return GamePhases.TOOTH_BRUSH; } }
    protected override string TargetName { get { return "Dirt"; } }
    protected override TypeOfDisease Disease { get { return TypeOfDisease.DIRT; } }

    protected override bool CanRub
    {
        get { return isInHand; }
    }

    protected override void Start()
    {
        base.Start();
        PositionHolder.SetBrushposition(gameObject.transform.parent.localPosition);
    }
}
