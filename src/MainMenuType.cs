/// <summary>
/// Main menu panels numbered from 0 in order, with UINULL at 0. Every value is implicit, so
/// inserting a member shifts every later one; MagicStone is 32.
/// </summary>
public enum MainMenuType
{
    UINULL,
    UICHARACTER,
    UITITLE,
    UIASTROLOGY,
    UISKILL,
    UIQUEST,
    UISOCIAL,
    UIPET,
    UIKAGE,
    UIFORGE,
    UIREFINE,
    UICOMPOSITE,
    UIOPTION,
    UISHOP,
    UIGuildShop,
    UISTORAGE,
    UIINLAY,
    UICOMPOSE,
    UITRANSFORM,
    UITRADE,
    UIGRADE,
    UIMount,
    UIEssence,
    UIKeys,
    ExploitShop,
    IntegralShop,
    TradeJoinWar,
    Auction,
    AuctionSell,
    Honor,
    LuckyStar,
    KingBroad,
    MagicStone
}
