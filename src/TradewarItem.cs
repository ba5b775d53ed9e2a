/*
 * Shows one guild row in a battle ranking list and, when the row gets a UI event, asks the server
 * for that guild's member list; SetData fills the labels and stores the guild ID that the request
 * later sends.
 */
using UnityEngine;
using Newtonsoft.Json;
using com.game.proto;

public class TradeWarItem : UIController
{
    private bool bInit = false;

    UILabel rank;
    UILabel name;
    UILabel level;
    UILabel master;

    public long id;    //服务器传来的战盟ID
  

    void Start()
    {

    }

    void Update()
    {

    }

    void InitCompnent()
    {
        // Labels are looked up only once, on the first SetData.
        if (bInit)
            return;
        bInit = true;

        rank = transform.FindChild("Label_Rank").GetComponent<UILabel>();
        name = transform.FindChild("Label_Name").GetComponent<UILabel>();
        level = transform.FindChild("Label_LV").GetComponent<UILabel>();
        master = transform.FindChild("Label_Master").GetComponent<UILabel>();
    }

    //导入数据
    public void SetData(GuildBattleInfo obj)
    {
        InitCompnent();

        // 初始化值
        id = obj.guildID;
        // Ranks up to 500 show as numbers; anything higher shows a fixed localized string instead.
        if(obj.rank <= 500)
            rank.text = obj.rank.ToString();
        else
            rank.text = UnitySingleton<DataManager>.Instance.GetString(700055);
        name.text = obj.guildName.ToString();
        level.text = obj.level.ToString();
        master.text = obj.leaderName.ToString();
    }

    /// <summary>
    /// Any event reaching this row, whatever its name or type, sends the request, and id is still 0
    /// if SetData never ran; the server-wait indicator is turned on right after sending.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)  //点击发生，查看战盟信息
    {
        ReqGuildBattleMemberMessage message = new ReqGuildBattleMemberMessage();
        message.guildID = id;

        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(message, (int)message.msgID));   //返回 A战盟成员信息
        UIManager.Instance.ShowServerWait(true);
    }
}
