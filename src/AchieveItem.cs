/*
 * Shows one achievement row. SetAchieveData looks up the player's progress record by ID, fills the
 * icon and texts, and then chooses between a claim button and a status sprite. Clicking btn_Get
 * sends an award request built from the stored AchievementInfo, so SetAchieveData must run before
 * any click. The two static helpers count set bits for achievements whose progress is kept as a
 * bit mask.
 */
using UnityEngine;
using com.game.proto;

public class AchieveItem : UIController {

    UISprite iconBg;
    UISprite icon;
    UILabel label_desc;
    UILabel label_conditions;
    UILabel label_conKey;
    UILabel label_rewards;
    UISprite finishedSpr;
    GameObject btn_GetObj;
    public AchInfo achMyInfo;
    public AchievementInfo achievementMy;
    bool bInit = false;

    /// <summary>
    /// Finds the child widgets once; later calls stop at the guard, so the cached references stay
    /// bound to this row's hierarchy.
    /// </summary>
    void Init() {
        if (bInit)
            return;
        bInit = true;
        iconBg = transform.FindChild("goodIcon/bg").GetComponent<UISprite>();
        icon = transform.FindChild("goodIcon/icon").GetComponent<UISprite>();
        label_desc = transform.FindChild("desc/label_desc").GetComponent<UILabel>();
        label_conditions = transform.FindChild("desc/label_conditions").GetComponent<UILabel>();
        label_conKey = transform.FindChild("desc/label_conditionkey").GetComponent<UILabel>();
        label_rewards = transform.FindChild("Reward/label_rewards").GetComponent<UILabel>();
        finishedSpr = transform.FindChild("finished").GetComponent<UISprite>();
        btn_GetObj = transform.FindChild("btn_Get").gameObject;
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
            UnitySingleton<NetManager>.Instance.SendReqAchAwardMessage(achievementMy.AchType, achievementMy.AchID);
        } 
    }

    public void SetAchieveData(AchievementInfo achInfo) {
        Init();
        // finishNum, finishTime and awardTime are read straight from this record, so the AchID
        // must resolve in DataManager.
        AchInfo tempMyAch = UnitySingleton<DataManager>.Instance.GetAchInfoByID( achInfo.AchID);
        achMyInfo = tempMyAch;
        achievementMy = achInfo;
        icon.spriteName = achInfo.Icon;
        label_desc.text = UnitySingleton<DataManager>.Instance.GetString(achInfo.Name);
        label_conKey.text = UnitySingleton<DataManager>.Instance.GetString(achInfo.DescID);
        // For type 10 achievements, finishNum is a bit mask. Progress is the number of set bits
        // from 1 to AchMaxNum, and the shared AchInfo keeps the mask.
        int finishNum = tempMyAch.finishNum;
        if (achInfo.AchType == 10) {
            finishNum = getIntCount(tempMyAch.finishNum, 1, achInfo.AchMaxNum);
        }
        // At or past the target, a localized completed string is shown. Otherwise progress such as
        // "3 / 5" is shown. Both are wrapped in NGUI color markup that is closed by [-].
        if (finishNum >= achInfo.AchMaxNum) {
            label_conditions.text = "[17e317]" + UnitySingleton<DataManager>.Instance.GetString(720179) + "[-]";
        } else {
            label_conditions.text = "[ff0000]" + finishNum + " / " + achInfo.AchMaxNum + "[-]";
        }
        label_rewards.text = UnitySingleton<DataManager>.Instance.GetString(achInfo.AchRewardStrID);
        setGetOrFinish();
    }

    /// <summary>
    /// Picks one of three states, where a time above zero counts as set. Finished and awarded hides
    /// the button and shows the Dacheng sprite. Finished but not awarded shows only the claim
    /// button. Not finished shows the Dacheng2 sprite.
    /// </summary>
    void setGetOrFinish() {
        if (achMyInfo.finishTime > 0) {
            if (achMyInfo.awardTime > 0) {
                btn_GetObj.SetActive(false);
                finishedSpr.spriteName = "Dacheng";
                finishedSpr.gameObject.SetActive(true);
            } else {
                btn_GetObj.SetActive(true);
                finishedSpr.gameObject.SetActive(false);
            }
        } else {
            btn_GetObj.SetActive(false);
            finishedSpr.spriteName = "Dacheng2";
            finishedSpr.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Tests bit number index of src. For example, index 1 tests the value 2.
    /// </summary>
    public static bool checkIntFlag(int src, int index) {
        return (src & ((int)1 << index)) != 0;
    }

    /// <summary>
    /// Counts set bits from begin to end inclusive. Example: src 11 (binary 1011) with begin 1 and
    /// end 3 tests bits 1, 2 and 3 and returns 2, because bit 0 is outside the range.
    /// </summary>
    public static int getIntCount(int src, int begin, int end) {
        int num = 0;
        for (int i = begin; i <= end; ++i) {
            if (checkIntFlag(src, i) == true) {
                ++num;
            }
        }
        return num;
    }
}
