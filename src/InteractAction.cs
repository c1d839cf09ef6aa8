/// <summary>
/// World events for InteractHandlerMananger.OnInteract; only FIGHT and NEWDAY do extra work.
/// </summary>
public enum InteractAction
{
    FIGHT,
    NEWDAY,
    MISSION_COMPLETED,
    COMPLETED_TASK
}
