/*
 * Shows one attribute in a point-allocation list. Indata fills the icon, name and value from an
 * int list, and setitemnumber rescales the value for a given count. The Btn_Add button sends an
 * add-property request while the player has points left and shows a tip otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.proto;
public class TopLvAbbItem : UIController {

    public int index;


    UILabel number;
    UILabel name;
    UISprite icon;

    int num;
    bool isInit = false;
    private int nameindex;

    void InitCompent()
    {
        if (!isInit)
        {
            isInit = true;
        }

        // These lookups run on every call, whatever the isInit flag says.
        number = transform.FindChild("NumLabel").GetComponent<UILabel>();
        name = transform.FindChild("DescLabel").GetComponent<UILabel>();
        icon = transform.FindChild("TypeIcon").GetComponent<UISprite>();
    }

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reads from the list: [0] the attribute type (used for the icon and the request), [1] the
    /// amount per level, [2] the name string id, and [4] the level. A list of 4 or fewer items
    /// leaves the row unchanged. For example, [5,20,id,x,3] shows "60" and a name ending in "Lv3".
    /// </summary>
    public void Indata(List<int> abbitem)
    {
        InitCompent();
        if(abbitem.Count>4)
        {
            index = abbitem[0];
            icon.spriteName = MySingleton<Helper>.Instance.GetIconNameFromAbbilty(abbitem[0]);
            name.text = UnitySingleton<DataManager>.Instance.GetString(abbitem[2]) + "Lv" + abbitem[4];
            nameindex = abbitem[2];
            number.text = (abbitem[1] * abbitem[4]).ToString();
            num = abbitem[1];
        }

        
    }

    /// <summary>
    /// Depends on Indata having set num and nameindex. For example, num 20 and mo 4 gives "80";
    /// when mo is 0 or less, the "Lv" suffix is dropped.
    /// </summary>
    public void setitemnumber(int mo)
    {
        number.text = (mo * num).ToString();
        if (mo > 0)
            name.text = UnitySingleton<DataManager>.Instance.GetString( nameindex) + "Lv" + mo;
        else
            name.text =  UnitySingleton<DataManager>.Instance.GetString(nameindex); 
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        ReqAddPropertyMessage upinfo;
        switch (name)
        {
            case "Btn_Add":

                // Only the server request is sent; no point is taken off locally here.
                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().TopLvPoint > 0)
                {
                    upinfo=new ReqAddPropertyMessage();
                    upinfo.pType = index;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(upinfo, (int)upinfo.msgID));
                }else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(750103));
                }
                
                break;
        }
    }
}
