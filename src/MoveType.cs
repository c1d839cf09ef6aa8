/// <summary>
/// How a person moves; WALK, the patrol default, is the only value.
/// </summary>
public enum MoveType
{
    WALK
}
