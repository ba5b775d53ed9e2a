/// <summary>
/// Where a monster stands on the map, by its original name (DataManager.GetMonsterPosInfo), taken
/// from a MonsterPosInfo row.
/// </summary>
public class PosItem
{
    public uint mapid { get; set; }
    public string name { get; set; }
    public float posx { get; set; }
    public float posz { get; set; }
}
