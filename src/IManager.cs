/// <summary>
/// Managers start up through Init, which reports success as a bool.
/// </summary>
public interface IManager
{
    bool Init();
}
