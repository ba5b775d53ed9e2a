/// <summary>
/// Quest record; the int fields are ids or flags as given by quest data.
/// </summary>
public class Task : ITask {
    /// <summary>
    /// 任务ID
    /// </summary>
    public int TaskID { get;set; }
    /// <summary>
    /// 任务名字
    /// </summary>
    public string TaskName { get;set; }
    /// <summary>
    /// 任务描述
    /// </summary>
    public string TaskDesc;
    /// <summary>
    /// 接受任务的NPC
    /// </summary>
    public int AcceptNpcID;
    /// <summary>
    /// 完成任务需要找得NPC
    /// </summary>
    public int CompleteNpcID;
    /// <summary>
    /// 不可放弃任务
    /// </summary>
    public bool NoCancel;
    /// <summary>
    /// 可以接受任务
    /// </summary>
    public int AcceptEnable;
    /// <summary>
    /// 可以提交任务
    /// </summary>
    public int CompleteEnable;
    /// <summary>
    /// 任务可领取的礼包
    /// </summary>
    public int CompleteGives;
}
