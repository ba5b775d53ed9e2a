/// <summary>
/// Kinds of value-change tips (UIManager.ShowHitTip). Not pinned by the client code: the numbers follow declaration order.
/// </summary>
public enum TipDefine
{
    ExpChange = 1,
    MoneyChange,
    BindGemChange,
    NotBindGemChange,
    HonorChange,
    ExploitChange,
    EssenceChange,
    MagicCrystalChange,
    LuckValueChange,
    PhyPowerChange,
    AddTowerIntegral,
}
