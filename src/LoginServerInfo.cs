/// <summary>
/// Entry type of UILogin's login-server list. The login screen declares the list but fills and
/// reads nothing from it, so the entry holds no data.
/// </summary>
public class LoginServerInfo
{
}
