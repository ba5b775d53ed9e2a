/// <summary>
/// Operating-activity categories: the server's typeID, 1-based index of DataManager.ChargemoneyTable.
/// src pins 2 (recharge), 17 (festival) and 20 (XM first pay) by index; these three are not pinned
/// there and take free slots below MONEYCATEGORY.PAYTYPE_COUNT.
/// </summary>
public enum ACTIVITYTYPES
{
    YYHD_CHONGZHI_RANKING = 10,
    YYHD_PRIVILEGE = 14,
    YYHD_SHOP_PRIVILEGE = 15,
}
