using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Pelnoza_ActiveLogic;

/// <summary>
/// Everything the client keeps on the device, through PlayerPrefs: plain strings, objects stored as
/// XML (SetData), the system settings, the remembered accounts, the servers each account entered
/// and the per-account "online" flags (one-time hints such as "don't ask again").
/// </summary>
public class LocalSetting
{
    const string KEY_SYSSETTING = "K_SYS";
    const string KEY_REMBER = "K_REMBER";
    const string KEY_LASTSERVER = "K_LST_";
    const string KEY_ONLINE = "K_ONLINE";

    /// <summary>
    /// At most this many entered servers are kept per account.
    /// </summary>
    const int MAX_LASTSERVER = 5;

    private static SystemSetting sysSetting;
    private static Dictionary<string, int> onlineSetting;

    /// <summary>
    /// Loaded on first use if InitSysSetting has not run yet.
    /// </summary>
    public static SystemSetting SysSetting
    {
        get
        {
            if (sysSetting == null)
            {
                InitSysSetting();
            }
            return sysSetting;
        }
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value == null ? string.Empty : value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stores an object as XML under key; MyXML.LoadData reads it back.
    /// </summary>
    public static void SetData<T>(string key, T data)
    {
        SetString(key, MyXML.SaveData<T>(data));
    }

    #region 系统设置
    public static void InitSysSetting()
    {
        sysSetting = MyXML.LoadData<SystemSetting>(GetString(KEY_SYSSETTING));
        if (sysSetting == null)
        {
            sysSetting = new SystemSetting();
        }
    }

    public static void SaveSysSetting()
    {
        SetData<SystemSetting>(KEY_SYSSETTING, SysSetting);
    }
    #endregion

    #region 记住账号密码
    public static RemberK GetRembersConfig()
    {
        RemberK rKey = MyXML.LoadData<RemberK>(GetString(KEY_REMBER));
        if (rKey == null)
        {
            rKey = new RemberK();
        }
        if (rKey.keyList == null)
        {
            rKey.keyList = new List<RKeyList>();
        }
        return rKey;
    }

    public static void SaveRemeberkey(RemberK rKey)
    {
        if (rKey == null)
        {
            return;
        }
        SetData<RemberK>(KEY_REMBER, rKey);
    }

    /// <summary>
    /// The remembered entry of one account; an account not remembered gets a blank entry with its
    /// name.
    /// </summary>
    public static RKeyList GetUserInfo(string name)
    {
        RemberK rKey = GetRembersConfig();
        for (int i = 0; i < rKey.keyList.Count; i++)
        {
            if (rKey.keyList[i].name == name)
            {
                return rKey.keyList[i];
            }
        }
        RKeyList info = new RKeyList();
        info.name = name == null ? string.Empty : name;
        return info;
    }
    #endregion

    #region 最近登录的服务器
    /// <summary>
    /// null when this account has entered no server on this device.
    /// </summary>
    public static LastServerToken GetlastServerToken(long userID)
    {
        LastServerToken token = MyXML.LoadData<LastServerToken>(GetString(KEY_LASTSERVER + userID));
        if (token != null && token.latSmallServerList == null)
        {
            token.latSmallServerList = new List<LastSmallServer>();
        }
        return token;
    }

    /// <summary>
    /// Moves the server to the end of the account's list (the newest), dropping the oldest beyond
    /// MAX_LASTSERVER.
    /// </summary>
    public static void AddLastServerInfo(long userID, LastSmallServer server)
    {
        if (server == null)
        {
            return;
        }
        LastServerToken token = GetlastServerToken(userID);
        if (token == null)
        {
            token = new LastServerToken();
        }
        for (int i = token.latSmallServerList.Count - 1; i >= 0; i--)
        {
            if (token.latSmallServerList[i].ServerID == server.ServerID)
            {
                token.latSmallServerList.RemoveAt(i);
            }
        }
        token.latSmallServerList.Add(server);
        while (token.latSmallServerList.Count > MAX_LASTSERVER)
        {
            token.latSmallServerList.RemoveAt(0);
        }
        SetData<LastServerToken>(KEY_LASTSERVER + userID, token);
    }
    #endregion

    #region 在线设置(一次性提示)
    /// <summary>
    /// 0 when the flag was never set.
    /// </summary>
    public static int GetOnlineSetting(string key)
    {
        LoadOnlineSetting();
        int value;
        if (onlineSetting.TryGetValue(key, out value))
        {
            return value;
        }
        return 0;
    }

    public static void SetOnlineSetting(string key, int value)
    {
        LoadOnlineSetting();
        onlineSetting[key] = value;
        SaveOnlineSetting();
    }

    /// <summary>
    /// Called after each account login, so one account's flags never carry over to another.
    /// </summary>
    public static void ClearOnlineSetting()
    {
        onlineSetting = new Dictionary<string, int>();
        SetString(KEY_ONLINE, string.Empty);
    }

    /// <summary>
    /// Stored as "key=value;key=value".
    /// </summary>
    private static void LoadOnlineSetting()
    {
        if (onlineSetting != null)
        {
            return;
        }
        onlineSetting = new Dictionary<string, int>();
        string str = GetString(KEY_ONLINE);
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        string[] pairs = str.Split(';');
        for (int i = 0; i < pairs.Length; i++)
        {
            int pos = pairs[i].LastIndexOf('=');
            if (pos <= 0)
            {
                continue;
            }
            int value;
            if (int.TryParse(pairs[i].Substring(pos + 1), out value))
            {
                onlineSetting[pairs[i].Substring(0, pos)] = value;
            }
        }
    }

    private static void SaveOnlineSetting()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<string, int> kv in onlineSetting)
        {
            if (sb.Length > 0)
            {
                sb.Append(';');
            }
            sb.Append(kv.Key).Append('=').Append(kv.Value);
        }
        SetString(KEY_ONLINE, sb.ToString());
    }
    #endregion
}
