/// <summary>
/// Item grid displays, numbered from SHOW_COMPER at 1 up to SHOW_RealPACKAGE at 23. Every value
/// after the first is implicit, so inserting a member renumbers all later ones.
/// </summary>
public enum ShowType
{
    SHOW_COMPER = 1,
    SHOW_PACKAGE,
    SHOW_EQUIP,
    SHOW_STRENGHTHEN,
    SHOW_MAKE_LEFT,
    SHOW_MAKE_RIGHT,
    SHOW_REFINE,
    SHOW_INSERT,
    SHOW_COMPOSE,
    SHOW_TRANSFOTM,
    SHOW_QUEST,
    SHOW_MALL,
    SHOW_SHOP,
    SHOW_OTHER,
    SHOW_STORAGE,
    SHOW_INLAY,
    SHOW_BOTTOM,
    SHOW_TEMPLESTORAGE,
    SHOW_Reslove,
    SHOW_Transmit,
    SHOW_AuctionSell,
    SHOW_Auction,
    SHOW_RealPACKAGE
}
