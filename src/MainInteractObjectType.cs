/// <summary>
/// Kind of object hit, as GetObjectType finds it; OTHER when nothing matches.
/// </summary>
public enum MainInteractObjectType
{
    OTHER,
    BULL,
    PEOPLE,
    ENEMY,
    FIGHTBULL,
    CAR,
    BOMB,
    GASBUCKET,
    BARN
}
