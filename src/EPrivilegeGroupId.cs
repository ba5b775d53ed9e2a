/// <summary>
/// VIP privilege types (DataManager.VIPRIVILEGE numbers): activity tasks a day is 14.
/// </summary>
public enum EPrivilegeGroupId
{
    EPGID_ActivityDailyNum = 14,
}
