/*
 * Drives one seat of the king board. It stores the occupant's id, seat number, rank, fight value
 * and rose and egg counts, draws the portrait and ranked name, and toggles the rose, egg and
 * remove buttons. UIKingBroad calls Init, then setimage and SetDate to fill the seat, ClerData to
 * empty it and setButtons to show or hide the actions. Button presses send network requests
 * directly and push this seat's stored figures to the parent UIKingBroad.
 */
using UnityEngine;
using com.game;
using com.game.proto;

public class KingBroadMember : UIController
{
    UIKingBroad uiKingBroad;
    private bool isInit;
    /// <summary>
    /// Occupation code that setimage maps to a portrait.
    /// </summary>
    public int occ;
    /// <summary>
    /// Occupant's player id; 0 marks an empty seat, and the rose and egg buttons do nothing on it.
    /// </summary>
    public long id;
    public int rosenum;
    public int eggsnum;
    /// <summary>
    /// position is the rank (1 to 4) that picks the name prefix, pos is the 1-based seat number,
    /// and -1 means not yet set.
    /// </summary>
    public int position = -1;
    public int pos = -1;
    public int fight = -1;
    UISprite HeadIcon;
    UILabel pName;
    Transform button;
    Transform BtnRose;
    Transform Btn_CutOff;
    Transform BtnEggs;
    public void Init()
    {
        if (!isInit)
        {
            isInit = true;
            HeadIcon = transform.FindChild("image").GetComponent<UISprite>();
            pName = transform.FindChild("num").GetComponent<UILabel>();
            button = transform.FindChild("button");
            button.gameObject.SetActive(false);
            BtnRose = button.FindChild("BtnRose");
            BtnEggs = button.FindChild("BtnEggs");
            Btn_CutOff = button.FindChild("Btn_CutOff");
            // The parent window is looked up two levels up, so this seat must sit under a child of
            // the UIKingBroad object.
            uiKingBroad = transform.parent.parent.GetComponent<UIKingBroad>();
        }
    }
    /// <summary>
    /// Maps occupation codes 0 to 5 to portrait sprites; any other code keeps the current sprite.
    /// The action buttons are hidden in every case.
    /// </summary>
    public void setimage(int oc)
    {
        switch (oc)
        {
            case 0: HeadIcon.spriteName = "FR_chara0"; break;
            case 1: HeadIcon.spriteName = "FR_chara3"; break;
            case 2: HeadIcon.spriteName = "FR_chara4"; break;
            case 3: HeadIcon.spriteName = "FR_chara2"; break;
            case 4: HeadIcon.spriteName = "FR_chara5"; break;
            case 5: HeadIcon.spriteName = "FR_chara1"; break;
        }
        setButtons(false);
    }
    /// <summary>
    /// Resets only id and pos; the counts, fight value and rank keep their old values. The seat
    /// shows the default portrait and the empty-seat string.
    /// </summary>
    public void ClerData()
    {
        id = 0;
        pos = -1;
       HeadIcon.spriteName = "FR_chara0";
       pName.text = UnitySingleton<DataManager>.Instance.GetString(741016);
    }
    public void SetDate(KingBroadMemberInfo msg)
    {
        id = msg.playerID;
        eggsnum = msg.eggs;
        rosenum = msg.rose;
        pos = msg.pos;
        fight = msg.fight;
        occ = msg.occtype;
        position = msg.position;
        // A rank outside 1 to 4 leaves the name label unchanged.
        switch (position)
        {
            case 1: pName.text = UnitySingleton<DataManager>.Instance.GetString(741004) + "  " + msg.playername;
                    break;
            case 2: pName.text = UnitySingleton<DataManager>.Instance.GetString(741005) + "  " + msg.playername;
                    break;
            case 3: pName.text = UnitySingleton<DataManager>.Instance.GetString(741006) + "  " + msg.playername;
                    break;
            case 4: pName.text = UnitySingleton<DataManager>.Instance.GetString(741007) + "  " + msg.playername;
                    break;
        }
    }
    public void setButtons(bool bo)
    {
        button.gameObject.SetActive(bo);
        BtnRose.gameObject.SetActive(bo);
        Btn_CutOff.gameObject.SetActive(bo);
        BtnEggs.gameObject.SetActive(bo);
    }

    public void HideBtn_CutOff()
    {
        Btn_CutOff.gameObject.SetActive(false);
    }
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "BtnRose":
                // Roses are request type 2 and eggs type 1. The parent's stats panel is then
                // refreshed from this seat's stored counts, and SetValue also makes this seat the
                // one that UIKingBroad's eggs and rose reply updates.
                if (id != 0) {
                    sendroseandeggs(2);
                    if (uiKingBroad != null)
                    {

                        uiKingBroad.SetValue(pos, eggsnum, rosenum,fight);
                    }
                }
                break;
            case "BtnEggs":
                if (id != 0)
                {
                    sendroseandeggs(1);
                    if (uiKingBroad!=null)
                    {
                              
                        uiKingBroad.SetValue(pos, eggsnum, rosenum,fight);
                    }
                }
                break;
            case "Btn_CutOff":
                // Asks the server to remove this occupant, sending its rank, player id and seat
                // number.
                UnitySingleton<NetManager>.Instance.SendKingBroadChangepos((int)EKingBroadChangepos.EKINGBROAD_UP_UNSErVE, position, id, pos);
                break;
        }
    }
    private void sendroseandeggs(int type)
    {
        ReqEggsAndRoseMessage msg = new ReqEggsAndRoseMessage();
        msg.type = type;
        msg.position = position;
        msg.playerID = id;
        // number is sent as 0; the total shown afterwards comes from the reply that
        // UIKingBroad.OnResEggsAndRoseMessage handles.
        msg.number = 0;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqEggsAndRoseMessage>(msg, msg.msgID));
    }
    public void setname(string sname)
    {
        pName.text = sname;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
