/// <summary>
/// Result of a game, one of three states: EMPTY, VICTORY or FAILED.
/// </summary>
public enum GameResultState
{
    EMPTY,
    VICTORY,
    FAILED
}
