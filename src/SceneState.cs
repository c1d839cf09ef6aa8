/// <summary>
/// Which scene runs: the menu, endless play or a story level.
/// </summary>
public enum SceneState
{
    MENUSCENE,
    ENDLESS,
    STORY
}
