/// <summary>
/// Goods use types (GoodsData.UseType) that UIBuy shows a level badge for, like the level-badge
/// use types 5, 8 and 9 of ItemStorage (6 is equipment).
/// </summary>
public enum EGoodsUseType
{
    Skill = 5,
    Rune = 8,
    SkillCard = 9,
    HunguFind = 10,
}
