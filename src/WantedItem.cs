/*
 * Displays one bounty entry: target name and level, reward amount and currency icon, location or
 * finisher, a title chosen by reward size, and a countdown to expiry refreshed on every
 * FixedUpdate. The RefTime property stores expiry as an absolute server time and returns the
 * remaining time when read, so the countdown needs no extra bookkeeping.
 */
using UnityEngine;
using com.game.proto;

public class WantedItem : MonoBehaviour 
{
    UILabel label_title;
    UILabel label_name;
    UILabel label_refTime;
    UILabel label_Money;
    UILabel label_Place;
    UISprite uisprite;
    UISprite moneySprite;
    GameObject killedObj;
    long refTime;
    /// <summary>
    /// The setter stores ServerTime plus the value and the getter returns that minus the current
    /// ServerTime. Set to 5000 at server time 1000, it stores 6000 and reads 3000 at server time
    /// 3000.
    /// </summary>
    public long RefTime
    {
        get
        {
            return refTime - UnitySingleton<GameApp>.Instance.ServerTime;
        }
        set
        {
            refTime = UnitySingleton<GameApp>.Instance.ServerTime + value;
        }
    }

    BountyInfo myBountyInfo;

    bool bInit = false;

    void Awake()
    {
        if (bInit == true)
        {
            return;
        }
        bInit = true;
        label_title = transform.FindChild("label_title").GetComponent<UILabel>();
        label_name = transform.FindChild("label_name").GetComponent<UILabel>();
        label_refTime = transform.FindChild("time/time").GetComponent<UILabel>();
        label_Money = transform.FindChild("Money/money").GetComponent<UILabel>();
        label_Place = transform.FindChild("place/place").GetComponent<UILabel>();
        uisprite = transform.FindChild("icon/icon").GetComponent<UISprite>();
        killedObj = transform.FindChild("Killed").gameObject;
        moneySprite = transform.FindChild("Money/moneybg").GetComponent<UISprite>();
    }

    public void SetData(BountyInfo bounty)
    {
        myBountyInfo = bounty;
        label_name.text = "[ff0000]" + bounty.targetPlayerName + "  Lv" + bounty.targetPlayerLevel + "[-]";
        label_Money.text = UnitySingleton<DataManager>.Instance.GetString(720301) + " : [fff600]" + bounty.awardCount + "[-]";
        // Map id 0 uses fixed text instead of a map name lookup.
        if (bounty.targetPlayerMapModelId == 0)
        {
            label_Place.text = UnitySingleton<DataManager>.Instance.GetString(720300) + " : " + UnitySingleton<DataManager>.Instance.GetString(700146);
        }
        else
        {
            label_Place.text = UnitySingleton<DataManager>.Instance.GetString(720300) + " : " + UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(bounty.targetPlayerMapModelId));
        }
        uisprite.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(bounty.targetPlayerJob);
        killedObj.SetActive(bounty.state == 1);
        SetTittle(bounty.awardCount);
        // Remaining time is the retention window minus the bounty's age since pubTime, so a window
        // of 3600000 and an age of 600000 leave 3000000.
        RefTime = UnitySingleton<DataManager>.Instance.wantcon.wantedInfo.Retatintime - (UnitySingleton<GameApp>.Instance.ServerTime - myBountyInfo.pubTime);
        // State 0 shows the countdown; state 1 clears it and replaces the place line with the
        // finisher's name.
        if (bounty.state == 0)
        {
            SetRefTime();
        }
        else if (bounty.state == 1)
        {
            label_refTime.text = string.Empty;
            label_Place.text = UnitySingleton<DataManager>.Instance.GetString(720328) + " [fff600]" + bounty.finPlayerName + "[-]";
        }
        // Award type 2 uses the diamond sprite; any other type uses gold.
        moneySprite.spriteName = bounty.awardType != 2 ? "ZB_gold" : "ZB_diamond";
    }

    void SetRefTime()
    {
        if (myBountyInfo.state == 0)
        {
            // Once expired, each call pins the expiry to the current time, so the label shows zero
            // instead of a negative value.
            if (RefTime < 0)
            {
                RefTime = 0;
            }
            label_refTime.text = UnitySingleton<DataManager>.Instance.GetString(720302) + ": [ff0000]" + MySingleton<Helper>.Instance.SetLastTimeShow(RefTime / 1000, 2) + "[-]";
        }
    }

    void SetTittle(int money)
    {
        label_title.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<DataManager>.Instance.WantedTittleID(money));
    }

    /// <summary>
    /// SetRefTime does nothing for bounties whose state is not 0.
    /// </summary>
    void FixedUpdate()
    {
        SetRefTime();
    }
}
