/// <summary>
/// Equipment pieces by slot (EQUIPMENT_COLUMN numbers); the feet piece is the boot slot 6.
/// </summary>
public enum EClothesFitType
{
    ECFT_FEET = 6,
}
