using UnityEngine;

/// <summary>
/// One server in the server list (clone of "Item_MiniZone"). Shows the server's name and state in
/// its child "label_serverName" (UILabel), and clicking it makes the server the chosen one.
/// </summary>
public class ItemServerzone : MonoBehaviour
{
    com.game.proto.ServerInfo serverInfo;

    public void InitBase(com.game.proto.ServerInfo info)
    {
        serverInfo = info;
        Transform t = transform.FindChild("label_serverName");
        if (t == null || info == null)
        {
            return;
        }
        UILabel label = t.GetComponent<UILabel>();
        if (label == null)
        {
            return;
        }
        string strState = string.Empty;
        switch ((ESERVERSTATE)info.state)
        {
            case ESERVERSTATE.ESERVER_CLOSE:
                strState = UnitySingleton<DataManager>.Instance.GetString(700077);
                break;
            case ESERVERSTATE.ESERVER_FLU:
                strState = UnitySingleton<DataManager>.Instance.GetString(700078);
                break;
            case ESERVERSTATE.ESERVER_BUYS:
                strState = UnitySingleton<DataManager>.Instance.GetString(700079);
                break;
            case ESERVERSTATE.ESERVER_FULL:
                strState = UnitySingleton<DataManager>.Instance.GetString(700080);
                break;
        }
        label.text = info.name + strState;
    }

    void OnClick()
    {
        if (serverInfo != null)
        {
            UnitySingleton<GameApp>.Instance.SetChoseServerInfo(serverInfo);
        }
    }
}
