/// <summary>
/// Holds six-character hexadecimal colour codes as string constants, plus QuestTraget, a plain
/// holder of four integer fields.
/// </summary>
public class MyColor
{
    public const string MyWhite = "FFFFFF";
    public const string MyGreen = "1eff00";
    public const string MyBlue = "0070dd";
    public const string MyViolet = "a335ee";
    public const string MyOrange = "ff8000";
    public const string MyRed = "ff0000";
    public const string MyGod = "e5cc80";
}

public class QuestTraget
{
    public int Index;

    public int Num;

    public int DescIndex;

    public int IQuestType;
}
