/// <summary>
/// Property change kinds. Values run on from UNKNOWN at 0, but 7 and 12 have no member, because
/// STRENGTH is set to 8 and FEAT to 13. So RUNE is 9, HONOUR 11 and TOTALEXPLOIT 16.
/// </summary>
internal enum NotifyProChangeType
{
    NOTIFY_PROP_CHANGE_TYPE_UNKNOWN,
    NOTIFY_PROP_CHANGE_TYPE_HP,
    NOTIFY_PROP_CHANGE_TYPE_MP,
    NOTIFY_PROP_CHANGE_TYPE_GOLD,
    NOTIFY_PROP_CHANGE_TYPE_LILIAN,
    NOTIFY_PROP_CHANGE_TYPE_WEIWANG,
    NOTIFY_PROP_CHANGE_TYPE_GEM,
    NOTIFY_PROP_CHANGE_TYPE_STRENGTH = 8,
    NOTIFY_PROP_CHANGE_TYPE_RUNE,
    NOTIFY_PROP_CHANGE_TYPE_EXPLOIT,
    NOTIFY_PROP_CHANGE_TYPE_HONOUR,
    NOTIFY_PROP_CHANGE_TYPE_FEAT = 13,
    NOTIFY_PROP_CHANGE_TYPE_MORALE,
    NOTIFY_PROP_CHANGE_TYPE_PREMORALE,
    NOTIFY_PROP_CHANGE_TYPE_TOTALEXPLOIT
}
