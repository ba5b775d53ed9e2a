/// <summary>
/// Guide trigger kinds; 5 has no member, and GUIDETYPE_TOLEVEL shares 9 with Level.
/// </summary>
public enum GuideTriggerType
{
    OtherGuide,
    TaskAccept,
    TaskComplete,
    TaskRunning,
    TaskFail,
    AcceptTask = 6,
    FinishTask,
    FinishTaskReally,
    Level,
    TaskEndPoint,
    GUIDETYPE_TOLEVEL = Level
}
