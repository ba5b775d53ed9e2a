/*
 * Shows one title row and toggles whether the title is displayed. SetTittleData takes the title's
 * display data and looks up the player's own title record by ID from DataManager. It fills the
 * icon and texts, then shows a get button, a cancel button or a not-owned sprite. Both buttons
 * send the same show-or-hide request for the title ID, and neither sends it while the main player
 * is fighting.
 */
using UnityEngine;
using com.game.proto;

public class TittleItem : UIController {
    UISprite iconBg;
    UISprite icon;
    UILabel label_desc;
    UILabel label_conditions;
    UILabel label_rewards;
    GameObject btn_GetObj;
    GameObject btn_CanelObj;
    GameObject btn_noHas;
    public TittleInfo tittleMyInfo;
    /// <summary>
    /// Player state for this title: recvTime marks ownership, and show marks whether it is
    /// displayed.
    /// </summary>
    TitleInfo titleInfo;
    bool bInit = false;

    void Init() {
        if (bInit)
            return;
        bInit = true;
        iconBg = transform.FindChild("goodIcon/bg").GetComponent<UISprite>();
        icon = transform.FindChild("goodIcon/icon").GetComponent<UISprite>();
        label_desc = transform.FindChild("label_desc").GetComponent<UILabel>();
        label_conditions = transform.FindChild("label_conditions").GetComponent<UILabel>();
        label_rewards = transform.FindChild("Reward/label_rewards").GetComponent<UILabel>();
        btn_GetObj = transform.FindChild("btn_Get").gameObject;
        btn_CanelObj = transform.FindChild("btn_Canel").gameObject;
        btn_noHas = transform.FindChild("sprite_noHas").gameObject;
    }
    public override void OnUIEvent(string name, EUIEvent envent) {
        base.OnUIEvent(name, envent);
        switch (envent) {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    void _OnClick(string name) {
        if (name.Equals("btn_Get")) {
            // In combat, the click only raises a localized tip and returns.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState == RoleState.STATE_FIGHT) {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 12, UnitySingleton<DataManager>.Instance.GetString(720231));
                return;
            }
            // The request carries only the title ID, and btn_Canel below makes the same call, so
            // which button was pressed does not change what is sent.
            UnitySingleton<NetManager>.Instance.SendReqShowOrHideTitleMessage(tittleMyInfo.TittleID);
        } else if (name.Equals("btn_Canel")) {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().RState == RoleState.STATE_FIGHT) {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 12, UnitySingleton<DataManager>.Instance.GetString(720231));
                return;
            }
            UnitySingleton<NetManager>.Instance.SendReqShowOrHideTitleMessage(tittleMyInfo.TittleID);
        }
    }

    public void SetTittleData(TittleInfo tittleInfo) {
        Init();
        tittleMyInfo = tittleInfo;
        titleInfo = UnitySingleton<DataManager>.Instance.GetTitleInfoByID(tittleInfo.TittleID);
        icon.spriteName = tittleInfo.Icon;
        label_desc.text = UnitySingleton<DataManager>.Instance.GetString(tittleInfo.TittleName);
        label_conditions.text = "[ff0000]" + UnitySingleton<DataManager>.Instance.GetString(tittleInfo.Describe) + "[-]";
        label_rewards.text = UnitySingleton<DataManager>.Instance.GetString(tittleInfo.Desproperty);
        SetObjectShowOrHide();
    }
    void SetObjectShowOrHide() {
        if (tittleMyInfo == null)
            return;
        // Owned and displayed shows cancel; owned but hidden shows get. Not owned (recvTime 0 or
        // less) shows only the noHas sprite.
        if (titleInfo.recvTime > 0) {
            if (titleInfo.show) {
                btn_CanelObj.SetActive(true);
                btn_GetObj.SetActive(false);
                btn_noHas.SetActive(false);
            } else {
                btn_CanelObj.SetActive(false);
                btn_GetObj.SetActive(true);
                btn_noHas.SetActive(false);
            }
        } else {
            btn_GetObj.SetActive(false);
            btn_CanelObj.SetActive(false);
            btn_noHas.SetActive(true);
        }
    }
}
