/*
 * Field-only holder for one family invitation; the constructor zeroes both ids and leaves the
 * names null.
 */
using System;
/// <summary>
/// 家族邀请成员信息
/// </summary>
public class InviteInformation
{
    public long familyid;
    public long inviterid;
    public int familyRank;
    public int familyLevel;
    public String familyname;
    public String invitername;
    public InviteInformation()
    {
        familyid = 0;
        inviterid = 0;
    }
}
