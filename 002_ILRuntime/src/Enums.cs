/*
 * Enums that 002 files use and that the source lacks: the cast indicator kinds of
 * RoleFloorEffect.SetIndicatorVisible (0 = none) and the UV animation modes of UVAni.
 */
public enum IndicatorType
{
    None,
    Range,
    Point,
    Direction,
    Fanshaped,
    Rectangle,
}

public enum UVAniType
{
    Type1,
    Type2,
    Type3,
}
