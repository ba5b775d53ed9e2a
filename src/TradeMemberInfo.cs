/*
 * Field-only record of one family member's profile, contribution totals and online state; with no
 * constructor, its numbers default to zero and its strings to null.
 */
using System;
/// <summary>
/// 家族成员信息类
/// </summary>
public class TradeMemberInfo
{
    public long charid;
    public int level;
    public long uFamilyContribute;
    public long contributemax;
    public int nFightPower;
    public int nRank;
    public bool byOnline;
    public int placeid;
    public byte Occupation;
    public String szAlias;
    public byte byJob;
    public String szCharName;
    public long playerid;
    public long Contributegold;
    public long Contributestone;
    public bool isfighter;
    public long LaseOutTime;//最后离开时间
}
