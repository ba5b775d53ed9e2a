/// <summary>
/// Business sub-ids (CmdInfo.Param) of the MsgRechargeAction group (Protos_Business 881xxx),
/// switched on by NetManager.OnRechargeAction. Int constants, as that switch compares them with
/// the int Param without a cast.
/// </summary>
public static class NetMsgCommand
{
    public const int RELOADRECHARGEACTION_CMD = 101;      // ResGetBusinessInfos 881101
    public const int RELOADIOSRECHARGEACTION_CMD = 102;   // ResUpdateBusinessInfo 881102
    public const int PURCHASEGROUPBUY_CMD = 105;          // ResTeamBuying 881105
    public const int RELOADOPERARECHARGEACTION_CMD = 106; // ResGetOriginalBusiness 881106
    public const int LUCKTURNTABLE_CMD = 109;             // ResLuckturnTable 881109
    public const int WORLDLUCKTURNTABLE_CMD = 110;        // ResLuckturnTableAll 881110
}
