/// <summary>
/// Registration results, where UNKNOW is 0 and SUCESS is 3.
/// </summary>
public enum REGTYPE
{
    EREGISTER_RESULT_UNKNOW,
    EREGISTER_RESULT_REPEAT,
    EREGISTER_RESULT_FAILD,
    EREGISTER_RESULT_SUCESS
}
