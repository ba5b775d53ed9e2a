/// <summary>
/// Base of the platform SDK bridges (AndTPGameEnSdkManager and the iOS ones); AllSDKManager talks to
/// the live one through these members. The base is a platform with no SDK: every call does nothing,
/// queries answer "none" (id 0, empty name), and a purchase is never started, so nothing is paid.
/// A bridge overrides what its SDK offers.
/// </summary>
public class SDkInterface
{
    public string SdkChannelId { get; set; }
    public string SdkVersion { get; set; }

    public SDkInterface()
    {
        SdkChannelId = string.Empty;
        SdkVersion = string.Empty;
    }

    #region 初始化与登录
    /// <summary>
    /// Binds to the native SDK object.
    /// </summary>
    public virtual void Call() { }
    public virtual void InitSDK() { }
    /// <summary>
    /// Starts the platform login; its result comes back through AllSDKManager.GetLoginReturn.
    /// </summary>
    public virtual void Login() { }
    public virtual void Login(string username, string password) { }
    public virtual void LoginOut() { }
    public virtual void LoginChangeAccount() { }
    public virtual void ShowToolsBar() { }
    public virtual void TestError() { }
    public virtual void ShowUserCenter() { }
    #endregion

    #region 查询
    public virtual string GetAppID() { return "0"; }
    public virtual string GetQingAppID() { return "0"; }
    public virtual int GetPlatFormID() { return 0; }
    public virtual int GetQingPlatFormID() { return 0; }
    public virtual string GetPlatName() { return string.Empty; }
    /// <summary>
    /// Asks the SDK for its version; it answers through AllSDKManager.SetVersionAtSDK.
    /// </summary>
    public virtual void GetSDKVersion() { }
    /// <summary>
    /// Asks the SDK for its channel; it answers through AllSDKManager.SetChannelAtSDK.
    /// </summary>
    public virtual void GetSDKChannel() { }
    public virtual void PlatUserInfos(string platUserId, string platUserName) { }
    #endregion

    #region 游戏信息与统计
    public virtual void SetGameInfo(string serverId, string roleId) { }
    public virtual void AddStatistics(long roleid, string roleName, int roleLevel, int zoneId, string zoneName, string gradeName) { }
    public virtual void SetDataAtOneSDK(string key, string value) { }
    public virtual void ExitGameFormPlat() { }
    #endregion

    #region 支付 (no SDK: nothing is bought)
    public virtual void Buy(int activeId, string orderId) { }
    public virtual void Buy(int rechargeNum, string orderId, string payValue, string userId, int serverId, string roleName) { }
    public virtual void Buy(int rechargeNum, string commodity, string itemName, string userId, string roleName, string roleLevel,
        string vipLevel, string serverId, string serverName, string extra, string chargeId, string orderId) { }
    public virtual void CheckAppstoreBuy(string receipt) { }
    public virtual void CheckAppstoreBuy(string productId, string receipt) { }
    #endregion

    #region 账号
    public virtual void ReigsterUser(string username, string password) { }
    public virtual void BindMobile(string phoneNumber, string code) { }
    public virtual void GetCode(string phoneNumber, string useType) { }
    public virtual void ChangePassword(string oldPassword, string newPassword) { }
    public virtual void FindPassword(string phoneNumber, string code, string newPassword) { }
    #endregion

    #region Facebook
    public virtual void StartForFaceBook() { }
    public virtual void GetFaceBookActivityInfo() { }
    #endregion
}
