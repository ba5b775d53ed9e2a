/// <summary>
/// The login reply's role list as the role-select screen uses it: three slots.
/// </summary>
public class UserInfoUserCmd
{
    public SelectUserInfo[] charInfo;

    /// <summary>
    /// Copies one role of the reply into a slot.
    /// </summary>
    public void SetData(com.game.proto.PlayerBase player, SelectUserInfo info)
    {
        if (player == null || info == null)
        {
            return;
        }
        info.CharID = player.id;
        info.CharName = player.name;
        info.Level = player.level;
        info.Occupation = (byte)player.job;
        info.Gender = (byte)player.sex;
        info.nHead = player.icon;
        info.modelID = player.characterModelId;
        info.createzoneid = player.serverid;
        info.CharEquip = new Equipment();
        for (int i = 0; i < player.equips.Count; i++)
        {
            info.CharEquip.SetEquip(player.equips[i]);
        }
        info.Fashion = info.CharEquip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_FASHION];
    }
}
