/*
 * Collects up to twelve equipment items into slots so they can be broken down into essence, and
 * shows the player's current essence. A slot counts as empty when its ID is 0. Show subscribes
 * ChangeEssence to NetManager.EssenceUpData, looks up the child widgets, empties every slot and
 * fills the essence label; Hide removes that subscription. PutInReslove and PutOutReslove move
 * goods into and out of slots by ID and gray or ungray the matching item in the package window.
 * The reslove button sends every filled slot's ID in one ReqEssenceMessage.
 */
using com.game.proto;
using System;
using UnityEngine;

public class UIReslove : UIWindow
{
    private bool bInit = false;
    /// <summary>
    /// Twelve slots, matched by index to the children Box_PackageItem0 through Box_PackageItem11 in
    /// InitCompent.
    /// </summary>
    ResloveItem[] ResloveList = new ResloveItem[12];
    UILabel Essence;
    GameObject DescPanel;
    UITexture m_bg1Texture;

    public UIReslove()
    {
    }

    /// <summary>
    /// Runs its lookups only once, guarded by bInit. Every other method uses the references it
    /// fills, so it must run before them.
    /// </summary>
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        for (int i = 0; i < ResloveList.Length; i++)
        {
            ResloveList[i] = transform.FindChild("ReslovePack/UIGrid/Box_PackageItem" + (i).ToString()).GetComponent<ResloveItem>();
            ResloveList[i].Init();
        }
        Essence = transform.FindChild("Essence/numlabel").GetComponent<UILabel>();//精华分解显示
        DescPanel = transform.FindChild("DescPanel").gameObject;
        bInit = true;
        m_bg1Texture = transform.FindChild("bg1").GetComponent<UITexture>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 显示装备分解界面
    /// </summary>
    public override void Show()
    {
        base.Show();
        // Paired with the removal in Hide, so the essence label is only refreshed from network
        // updates while the window is shown.
        NetManager.EssenceUpData += ChangeEssence;
        // Must come before ClearDate and the Essence label write, because both use references that
        // this call looks up.
        InitCompent();
        ClearDate();
        Essence.text = PlayerManager.Instance.GetMainPlayer().pEssence.ToString();
        gameObject.SetActive(true);
        // Loads the background only while the texture is still unset, so later openings reuse it.
        if (m_bg1Texture.mainTexture == null) StartCoroutine(Helper.SetTexture("XQ_bed", m_bg1Texture));
    }

    public override void Hide()
    {
        base.Hide();
        NetManager.EssenceUpData -= ChangeEssence;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets every slot to ID 0 and reinitialises it, so the window opens with all twelve slots
    /// free.
    /// </summary>
    public void ClearDate()
    {
        for (int i = 0; i < ResloveList.Length; i++)
        {
            ResloveList[i].ID = 0;
            ResloveList[i].Init();
            ResloveList[i].ClearData();
        }
    }


    /// <summary>
    /// 分解界面里有多少可用位置 
    /// </summary>
    /// <returns></returns>
    public int CheckEmpty()
    {
        int count = 0;
        for (int i = 0; i < ResloveList.Length; i++)
        {
            if (ResloveList[i].ID == 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the index of the first free slot, or -1 when all twelve are filled.
    /// </summary>
    public int CheckEmptyPlace()
    {
        for (int i = 0; i < ResloveList.Length; i++)
        {
            if (ResloveList[i].ID == 0)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 重复物品检测
    /// </summary>
    /// <param name="good"></param>
    /// <returns></returns>
    public bool CheckEmptyRepeat(Goods good)
    {
        for (int i = 0; i < ResloveList.Length; i++)
        {
            if (ResloveList[i].ID == good.ID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 放入
    /// </summary>
    /// <param name="good"></param>
    public void PutInReslove(Goods good)
    {
        if (good == null)
        {
            return;
        }
        if (CheckEmptyRepeat(good))
        {
            return;
        }
        int index = CheckEmptyPlace();
        // When every slot is full, index is -1 and the good is not placed, with no message.
        if (index != -1 && index < ResloveList.Length)
        {
            ResloveList[index].EnterData(good);
            // Grays the item in the package window to show it now sits in a slot; PutOutReslove
            // reverses this.
            UIManager.Instance.GetUIPapkage().GrayShow(good.ID, true);
        }
    }

    /// <summary>
    /// 放出
    /// </summary>
    /// <param name="good"></param>
    public void PutOutReslove(Goods good)
    {
        if (good == null)
        {
            return;
        }
        // Only the first slot with a matching ID is cleared, because the loop breaks after it.
        for (int i = 0; i < ResloveList.Length; i++)
        {
            if (ResloveList[i].ID == good.ID)
            {
                ResloveList[i].ClearData();
                UIManager.Instance.GetUIPapkage().GrayShow(good.ID, false);
                break;
            }
        }
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (!bInit)
        {
            return;
        }
        // ShowCommonTip is the only event handled; all others are ignored.
        switch (envent)
        {
            case EUIEvent.ShowCommonTip:
                {
                    ResloveItem ritem = obj.transform.GetComponent<ResloveItem>();
                    if (ritem != null)
                    {
                        UIManager.Instance.ShowGoodsTips(ritem.curgood, ShowType.SHOW_Reslove);
                    }
                }
                break;
        }

    }

    public override void OnUIEvent(string obj, EUIEvent envent)
    {
        if (!bInit)
        {
            return;
        }
        if (obj == "Btn_Reslove")
        {
            //分解
            ReqEssenceMessage msg = new ReqEssenceMessage();
            // Only filled slots are sent, so gaps between items do not matter.
            for (int i = 0; i < ResloveList.Length; i++)
            {
                if (ResloveList[i].ID != 0)
                {
                    msg.equipid.Add(ResloveList[i].ID);
                }
            }
            // With no items placed, a tip is shown instead of sending an empty request.
            if (msg.equipid.Count > 0)
                NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
            else
                UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(710424));
        }
        else if (obj.StartsWith("Btn_ResloveShop"))
        {
            ReqShopDataMessage msg = new ReqShopDataMessage();
            msg.shopType = ShopType.Essence;
            NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(msg, (int)msg.msgID));
        }
        else if (obj == "Btn_Help")
        {
            DescPanel.SetActive(true);
        }
        else if (obj == "Btn_HelpOK")
        {
            DescPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for NetManager.EssenceUpData; it rereads the main player's essence rather than
    /// taking a value from the event.
    /// </summary>
    public void ChangeEssence()
    {
        Essence.text = PlayerManager.Instance.GetMainPlayer().pEssence.ToString();
    }
}
