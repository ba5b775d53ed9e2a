/// <summary>
/// Family result codes, where UNKNOWN is 0 and SUCCEED is 1, not 0.
/// </summary>
public enum FAMILYERRORCODE
{
    FAMILYERRORCODE_UNKNOWN,
    FAMILYERRORCODE_SUCCEED,
    FAMILYERRORCODE_LEVEL,
    FAMILYERRORCODE_MONEY,
    FAMILYERRORCODE_HASFAMILY,
    FAMILYERRORCODE_NAMEREPEAT
}
