/// <summary>
/// One role of the account on the role-select screen, filled from the login reply's PlayerBase
/// (UserInfoUserCmd.SetData). A slot without a role keeps CharID 0.
/// </summary>
public class SelectUserInfo
{
    public long CharID;
    public string CharName = string.Empty;
    public int Level;
    public byte Occupation;
    public byte Gender;
    public int nHead;
    public int nStature = 100;
    /// <summary>
    /// Character model id (the role's characterModelId).
    /// </summary>
    public int modelID;
    public int Wings;
    public int UnWings;
    /// <summary>
    /// Item id in the fashion slot, 0 for none.
    /// </summary>
    public int Fashion;
    /// <summary>
    /// Server the role was created on.
    /// </summary>
    public int createzoneid;
    /// <summary>
    /// Gear shown on the role model.
    /// </summary>
    public Equipment CharEquip = new Equipment();
}
