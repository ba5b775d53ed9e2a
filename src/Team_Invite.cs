/// <summary>
/// 组队邀请信息: one pending team invite, queued in DataManager.teamInvite and shown by UIMessageTip.
/// </summary>
public class Team_Invite
{
    /// <summary>
    /// 邀请人ID
    /// </summary>
    public long dwReqUserID;
    /// <summary>
    /// 邀请人名字
    /// </summary>
    public string szName;
}
