/// <summary>
/// How a character model is shown on the role screens and in character windows: sex, occupation,
/// head, stature, model id and the look items. The gear to put on it is passed separately
/// (Equipment).
/// </summary>
public class PlayerDisplay
{
    public int Sex;
    public int Occupation;
    public int Head;
    public int Stature = 100;
    public int ModelId;
    public int Wings;
    public int UnWings;
    public int Fashion;

    public PlayerDisplay()
    {
    }

    /// <summary>
    /// From a live character (the main player or the one being inspected).
    /// </summary>
    public PlayerDisplay(byte sex, byte occupation, byte head, byte stature, int modelId, Player role)
    {
        Sex = sex;
        Occupation = occupation;
        Head = head;
        Stature = stature;
        ModelId = modelId;
        if (role != null)
        {
            Fashion = role.GetCurEquip().CharEuipID[(int)EQUIPMENT_COLUMN.ECN_FASHION];
        }
    }
}
