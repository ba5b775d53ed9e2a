/// <summary>
/// Login stages in declared order, LOGIN_GATEWAY 0 through LOGIN_DONE 5.
/// </summary>
public enum LoginStep
{
    LOGIN_GATEWAY,
    LOGIN_SESSION,
    LOGIN_SUPER,
    LOGIN_RECORD,
    LOGIN_SCENE,
    LOGIN_DONE
}
