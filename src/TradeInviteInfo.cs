/*
 * Field-only record describing one recommended character for a family invitation.
 */
using System;
/// <summary>
/// 家族推荐信息类
/// </summary>
public class TradeInviteInfo
{
    public long charid;
    public int level;
    public uint nFightPower;
    public uint nRank;
    public String szCharName;
    public long guildid;
}
