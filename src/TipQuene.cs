/// <summary>
/// Queued tip: flag, type, text, script ID and box type.
/// </summary>
internal struct TipQuene
{
    public bool bTip;
    public int type;
    public string str;
    public int scriptid;
    public int boxtype;
}
