/*
 * Field-only record of a family's basic listing data, with no behaviour or defaults.
 */
using System;
//家族基本信息
public class TradeInfo
{
    public long familyid;
    public int familylevel;
    public int rank;
    public String familyName;
    public int number;
    public int maxnumber;
    public uint camp;
    public bool IsApplay;
    public long WarScore;
}
