/// <summary>
/// A pop-up panel GameInstance keeps as the open one: back presses go to IOnBack.
/// </summary>
public interface IPanel
{
    /// <summary>
    /// True when the back press was handled (the panel closes).
    /// </summary>
    bool IOnBack();
}
