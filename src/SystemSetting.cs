using System.Xml.Serialization;

/// <summary>
/// The player's system settings (UISystemSetting): display filters, sound, light and the number of
/// other players shown. Kept by LocalSetting as XML; a missing attribute keeps the default here.
/// </summary>
[XmlRoot("SystemSetting")]
public class SystemSetting
{
    [XmlAttribute("HideSameFamily")]
    public bool HideSameFamily = false;
    [XmlAttribute("HideNotFriend")]
    public bool HideNotFriend = false;
    [XmlAttribute("HideHeadShow")]
    public bool HideHeadShow = false;
    [XmlAttribute("HideOtherEffect")]
    public bool HideOtherEffect = false;
    [XmlAttribute("CloseMusic")]
    public bool CloseMusic = false;
    [XmlAttribute("OffLight")]
    public bool OffLight = false;

    /// <summary>
    /// Most other players shown with a model (the settings slider runs 0 to 50).
    /// </summary>
    [XmlAttribute("MaxShowNum")]
    public byte MaxShowNum = 20;

    /// <summary>
    /// One bit per option, index as UISystemSetting passes it: 0 hide non-friends, 1 hide head
    /// show, 2 hide other effects, 3 close music, 4 hide same family.
    /// </summary>
    [XmlAttribute("SystemSetValue")]
    public int SystemSetValue = 0;

    /// <summary>
    /// Set while the one-key shield (the PlayerHide toggle) hides every other player.
    /// </summary>
    [XmlAttribute("Shield")]
    public bool Shield = false;

    /// <summary>
    /// MaxShowNum from before the shield was switched on, given back when it is switched off.
    /// </summary>
    [XmlAttribute("ShieldShowNum")]
    public byte ShieldShowNum = 20;

    public void SetSystemSetValue(int index, bool value)
    {
        if (value)
        {
            SystemSetValue |= (1 << index);
        }
        else
        {
            SystemSetValue &= ~(1 << index);
        }
    }

    /// <summary>
    /// On: no other player is shown (MaxShowNum 0); off: the earlier limit comes back. Saved at
    /// once.
    /// </summary>
    public void OneKeyShield(bool shield)
    {
        if (shield == Shield)
        {
            return;
        }
        Shield = shield;
        if (shield)
        {
            ShieldShowNum = MaxShowNum;
            MaxShowNum = 0;
        }
        else
        {
            MaxShowNum = ShieldShowNum;
        }
        LocalSetting.SaveSysSetting();
    }
}
