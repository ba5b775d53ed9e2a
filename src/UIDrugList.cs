using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Potion picker opened from the quick-potion button when no usable potion is set. It lists the
/// potions in the bag (UIPackage.FindDrug fills UIManager.ShowDrugGoods); picking one stores its
/// goods id in hot key 18, tells the server, and refreshes the quick-potion button.
/// </summary>
public class UIDrugList : UIController
{
    /// <summary>
    /// Hot key slot that holds the quick potion's goods id.
    /// </summary>
    const int DrugHotKey = 18;

    bool bInit = false;
    UIGrid drugGrid;
    Transform drugItem;
    List<UIDrugItem> drugItems = new List<UIDrugItem>();

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        drugGrid = transform.FindChild("DrugGrid").GetComponent<UIGrid>();
        drugItem = transform.FindChild("DrugItem");
        drugItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the list from the bag and shows it; with no potion in the bag it stays closed.
    /// </summary>
    public void ShowUIDrugList()
    {
        InitCompent();
        DeletDrugList();
        UIPackage package = UnitySingleton<UIManager>.Instance.GetUIPapkage();
        if (package != null)
        {
            package.FindDrug();
        }
        List<Goods> goodsList = UnitySingleton<UIManager>.Instance.ShowDrugGoods;
        if (goodsList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < goodsList.Count; i++)
        {
            Transform target = GameObject.Instantiate<Transform>(drugItem);
            target.name = "DrugItem" + i;
            target.parent = drugGrid.transform;
            target.localScale = Vector3.one;
            target.localPosition = Vector3.zero;
            target.gameObject.SetActive(true);
            UIDrugItem item = target.GetComponent<UIDrugItem>();
            item.InitCompnet();
            item.SetData(goodsList[i]);
            UIEventSend send = target.GetComponent<UIEventSend>();
            if (send == null)
            {
                send = target.gameObject.AddComponent<UIEventSend>();
            }
            send.uiController = this;
            send.sendObj = true;
            drugItems.Add(item);
        }
        drugGrid.repositionNow = true;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Removes the listed potions and closes the list.
    /// </summary>
    public void DeletDrugList()
    {
        for (int i = 0; i < drugItems.Count; i++)
        {
            if (drugItems[i] != null)
            {
                GameObject.Destroy(drugItems[i].gameObject);
            }
        }
        drugItems.Clear();
        gameObject.SetActive(false);
    }

    public override void OnUIEvent(GameObject obj, EUIEvent envent)
    {
        if (envent != EUIEvent.OnClick || obj == null)
            return;
        UIDrugItem item = obj.GetComponent<UIDrugItem>();
        if (item == null || item.goodsItem == null)
            return;
        int goodIndex = item.goodsItem.goodindex;
        UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[DrugHotKey] = goodIndex;
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(DrugHotKey, goodIndex);
        UnitySingleton<UIManager>.Instance.SetDrug();
        DeletDrugList();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (envent == EUIEvent.OnClick && name == "Btn_Close")
        {
            DeletDrugList();
        }
    }
}
