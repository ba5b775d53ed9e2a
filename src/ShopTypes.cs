/// <summary>
/// Shop kinds: NpcShop through Integral are 1 to 7. Values 8 and 10 have no member.
/// </summary>
public enum ShopTypes
{
    NpcShop = 1,
    Shop,
    MyShop,
    GuildShop,
    ExploitShop,
    Essence,
    Integral,
    SecretType = 9,
    Honor = 11,
    LuckyStar,
    MagicStone
}
