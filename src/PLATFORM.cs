/// <summary>
/// SMS purpose of the phone binding window: resetting the password is 1.
/// </summary>
public enum PLATFORM
{
    PLATFORM_PHONE_RESETPASSWORD = 1,
}
