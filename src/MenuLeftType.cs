/// <summary>
/// Left menu panels numbered from 0 in order. Names shared with MainMenuType have other values;
/// UIREFINE is 4 here and 10 there.
/// </summary>
public enum MenuLeftType
{
    UINULL,
    UICHARACTER,
    UISTRENGHTHEN,
    UIMAKE,
    UIREFINE,
    UICOMPOSE,
    UITRANSFORM,
    UISHOP,
    GuildShop,
    UISELL,
    UISTORAGE,
    UIINALY,
    UILORDER,
    UIEssence,
    UIKeys,
    ExploitShop,
    UIReslove,
    UITransmit,
    UIStoneAdd,
    UIIntegralShop,
    UIAuctionSellPanel,
    Honor,
    LuckyStar,
    MagicStone
}
