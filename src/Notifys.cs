/// <summary>
/// Notice kinds in three bands: general notices from 1 to 10, chat channels from 30 to 40, and 100
/// to 102.
/// </summary>
public enum Notifys
{
    ERROR = 1,
    NORMAL,
    SUCCESS,
    SROLL,
    CUTOUT,
    CHAT_SYSTEM,
    ALERT1,
    ALERT2,
    NoGood,
    PUSH,
    CHAT_TEAM = 30,
    CHAT_ROLE,
    CHAT_GROUP,
    CHAT_COMMON,
    CHAT_WORLD,
    CHAT_GM,
    CHAT_BULL,
    CHAT_SYSTEMINNER,
    LABA_CHAT,
    DATAN,
    CHAT_TRADE,
    EQST = 100,
    MOUSEPOS,
    WISHOIL
}
