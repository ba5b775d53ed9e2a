/// <summary>
/// Combat stats, with ten int fields from Battle_MaxHp to Battle_TenValue and seven float fields
/// from Battle_PhyPen to Battle_CtPowerValue. A default instance holds zero in every field.
/// </summary>
public struct NBattleProperty
{
    public int Battle_MaxHp;
    public int Battle_MaxMp;
    public int Battle_PhyAtk;
    public int Battle_EleAtk;
    public int Battle_Armor;
    public int Battle_Resist;
    public int Battle_HitValue;
    public int Battle_DodgeValue;
    public int Battle_CtValue;
    public int Battle_TenValue;
    public float Battle_PhyPen;
    public float Battle_ElePen;
    public float Battle_PhyReduce;
    public float Battle_EleReduce;
    public float Battle_PhyRebound;
    public float Battle_EleRebound;
    public float Battle_CtPowerValue;
}
