/// <summary>
/// Enumerates five effect kinds, numbered zero through four in declaration order.
/// </summary>
public enum DynamicEffectType
{
    COIN,
    GEM,
    BOX,
    PARTS,
    HAMBURGER
}
