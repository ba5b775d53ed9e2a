/*
 * A selectable bounty amount. SetData shows a described amount with a gold or diamond icon and
 * remembers the amount and the type; a click passes both to the wanted panel's money input and
 * hides the foe and money panel.
 */
using UnityEngine;

public class WantedMoneyItem : UIController
{
    UILabel labelmoney;
    UILabel labelname;
    UISprite sprite;

    int myMoney;
    int myMoneyType;

    bool bInit = false;
    void Init()
    {
        if (bInit == true)
        {
            return;
        }
        bInit = true;
        labelname = transform.FindChild("name").GetComponent<UILabel>();
        labelmoney = transform.FindChild("num").GetComponent<UILabel>();
        sprite = transform.FindChild("bgmoney").GetComponent<UISprite>();
    }

    public void SetData(int descid, int moneyNum, int type)
    {
        Init();
        myMoney = moneyNum;
        labelname.text = UnitySingleton<DataManager>.Instance.GetString(descid);
        labelmoney.text = moneyNum.ToString();
        // Type 2 shows the diamond sprite and any other type shows gold, the same rule WantedItem
        // uses.
        sprite.spriteName = type != 2 ? "ZB_gold" : "ZB_diamond";
        myMoneyType = type;
    }

    #region UIEvent
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }
    }
    #endregion

    #region OnClick
    void _OnClick(string name)
    {
        // Uses the stored amount and type, not the label text.
        UnitySingleton<UIManager>.Instance.SetWantedPanelInputMoney(myMoney, myMoneyType);
        UnitySingleton<UIManager>.Instance.HideFoeMoneyPanel();
    }
    #endregion
}
