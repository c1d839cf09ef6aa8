/// <summary>
/// The level-up dialog: an OK dialog telling the role's new level.
/// </summary>
public class LvUpDlgManager : AskDlgManager
{
    public void OnShow()
    {
        OnShow("Level up! You are now level " + GameData.Instance().depotData.dataRole.lv, false);
    }
}
