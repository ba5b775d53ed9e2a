/// <summary>
/// Quest entry with type and text both as int and string, a value, an icon, ten int parameters,
/// group ID and quest ID.
/// </summary>
public struct NewQuestInfo
{
    public int _type;
    public string _typeindex;
    public int _text;
    public string _textstring;
    public int _value;
    public int _icon;
    public int _param_0;
    public int _param_1;
    public int _param_2;
    public int _param_3;
    public int _param_4;
    public int _param_5;
    public int _param_6;
    public int _param_7;
    public int _param_8;
    public int _param_9;
    public int groupid;
    public int questid;
}
