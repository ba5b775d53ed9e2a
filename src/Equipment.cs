/// <summary>
/// The gear a character model wears, one entry per slot (EQUIPMENT_COLUMN, 0..13): item id, level
/// (fashion: 1 shown, -1 expired), refine level and the five inlay holes, plus the weapon's
/// illusion item (MagcIndex, 0 for the real weapon). The protocol's per-slot record is
/// com.game.proto.Equipment.
/// </summary>
public class Equipment
{
    public const int SLOT_COUNT = (int)EQUIPMENT_COLUMN.ECN_MAX;

    public int[] CharEuipID = new int[SLOT_COUNT];
    public int[] CharQuipLevel = new int[SLOT_COUNT];
    public int[] RefineLevel = new int[SLOT_COUNT];
    public int[] InlayHole1 = new int[SLOT_COUNT];
    public int[] InlayHole2 = new int[SLOT_COUNT];
    public int[] InlayHole3 = new int[SLOT_COUNT];
    public int[] InlayHole4 = new int[SLOT_COUNT];
    public int[] InlayHole5 = new int[SLOT_COUNT];
    public long MagcIndex;

    /// <summary>
    /// Nothing worn: the class model in its own default look.
    /// </summary>
    public static Equipment DefaultEquip(byte occupation)
    {
        return new Equipment();
    }

    /// <summary>
    /// The showcase gear of the create-role screen, from loadset's CharacterModel: the armour
    /// pieces for every class, and the weapon and fashion of classes 1-3 (Wpn1-3,
    /// fashion_berserker/assassin/mage); other classes show no weapon or fashion.
    /// </summary>
    public static Equipment MaxEquip(int occupation)
    {
        Equipment equip = new Equipment();
        CharacterModelSet set = UnitySingleton<DataManager>.Instance.characterCreateModelSet;
        if (set == null)
        {
            return equip;
        }
        equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_HELM] = set.head;
        equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_SHOULDER] = set.shoulder;
        equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_CUIRASS] = set.cuirass;
        equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_GLOVE] = set.glove;
        equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_BOOT] = set.boot;
        int weapon = 0;
        int fashion = 0;
        switch ((EOCCUPATION)occupation)
        {
            case EOCCUPATION.OC_BERSERKER:
                weapon = set.baskerWpn;
                fashion = set.fashion_berserker;
                break;
            case EOCCUPATION.OC_ASSASSIN:
                weapon = set.assWpn;
                fashion = set.fashion_assassin;
                break;
            case EOCCUPATION.OC_MAGE:
                weapon = set.magicWpn;
                fashion = set.fashion_mage;
                break;
        }
        equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_WEAPON] = weapon;
        if (fashion != 0)
        {
            equip.CharEuipID[(int)EQUIPMENT_COLUMN.ECN_FASHION] = fashion;
            equip.CharQuipLevel[(int)EQUIPMENT_COLUMN.ECN_FASHION] = 1;
        }
        return equip;
    }

    /// <summary>
    /// Puts one slot record of the protocol into its slot; a slot number out of range is ignored.
    /// </summary>
    public void SetEquip(com.game.proto.Equipment data)
    {
        if (data == null)
        {
            return;
        }
        int pos = data.EuipPOS;
        if (pos < 0 || pos >= SLOT_COUNT)
        {
            return;
        }
        CharEuipID[pos] = data.CharEuipID;
        CharQuipLevel[pos] = data.CharQuipLevel;
        RefineLevel[pos] = data.RefineLevel;
        InlayHole1[pos] = data.InlayHole1;
        InlayHole2[pos] = data.InlayHole2;
        InlayHole3[pos] = data.InlayHole3;
        InlayHole4[pos] = data.InlayHole4;
        InlayHole5[pos] = data.InlayHole5;
        if (pos == (int)EQUIPMENT_COLUMN.ECN_WEAPON)
        {
            MagcIndex = data.IllusionModelId;
        }
    }

    /// <summary>
    /// Refine glow tier of a slot (Goods.GetRefineEffectLV).
    /// </summary>
    public int GetRefineEffect(EQUIPMENT_COLUMN pos)
    {
        return Goods.GetRefineEffectLV(RefineLevel[(int)pos]);
    }

    /// <summary>
    /// Gem glow tier of a slot: the highest over its five holes (Goods.GetInlayEffectLV).
    /// </summary>
    public int GetInlayEffect(EQUIPMENT_COLUMN pos)
    {
        int p = (int)pos;
        int[] holes = new int[] { InlayHole1[p], InlayHole2[p], InlayHole3[p], InlayHole4[p], InlayHole5[p] };
        return Goods.GetInlayEffectLV(holes);
    }
}
