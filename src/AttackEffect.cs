/// <summary>
/// The extra effect an attack passes to OnAttacked: none, knock down or bomb up.
/// </summary>
public enum AttackEffect
{
    NONE,
    KNOCK_DOWN,
    BOMB_UP
}
