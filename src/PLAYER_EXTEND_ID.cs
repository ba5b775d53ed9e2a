/// <summary>
/// Player containers numbered from 0, PEI_PACKET through PEI_EXPACKET_4 at 16, with PEI_END set
/// apart at 1000.
/// </summary>
public enum PLAYER_EXTEND_ID
{
    PEI_PACKET,
    PEI_DEPOT,
    PEI_QUESTPACKET,
    PEI_RemoteStore,
    PEI_EQUIPMENT,
    PEI_HAND,
    PEI_WALLET,
    PEI_YUANBAO,
    PEI_JIFEN,
    PEI_EQUIPMENT_UPGRADING,
    PEI_BANK,
    PEI_ENHANCEMENT,
    PEI_BOX,
    PEI_EXPACKET_1,
    PEI_EXPACKET_2,
    PEI_EXPACKET_3,
    PEI_EXPACKET_4,
    PEI_END = 1000
}
