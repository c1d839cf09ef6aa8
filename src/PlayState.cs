/// <summary>
/// The play state, either EMPTY or PAUSE.
/// </summary>
public enum PlayState
{
    EMPTY,
    PAUSE
}
