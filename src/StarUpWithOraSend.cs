/// <summary>
/// Star upgrade modes numbered 0 to 3, OraSend first.
/// </summary>
internal enum StarUp
{
    OraSend,
    Handle,
    Atuo,
    GiveUp
}
