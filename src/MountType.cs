/// <summary>
/// Mount kinds: HorseType 1, MotorType 2.
/// </summary>
public enum MountType
{
    HorseType = 1,
    MotorType
}
