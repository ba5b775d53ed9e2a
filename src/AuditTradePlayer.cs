/*
 * Field-only record for one applicant waiting for a family membership review.
 */
using System;
/// <summary>
/// 家族审核请求加入成员信息
/// </summary>
public class AuditTradePlayer
{
    public int level;
    public int nFightPower;
    public uint nRank;
    public String szApplyerName;
    public long playerid;
    public int occp;
}
