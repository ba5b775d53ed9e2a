/// <summary>
/// Guild activities unlocked by guild level (guildLv.UseList entries). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum _ETradeActiveMenu
{
    GuildBoss = 1,
    MoneyTree,
    Shop,
    Pray,
    Game,
    JYQW,
}
