/*
 * Fills one outside-boss list entry and keeps its refresh countdown running. SetData looks up the
 * monster and its refresh timestamp, turns the gap to server time into whole seconds, and shows
 * either a red countdown or a fixed string. FixedUpdate then lowers that seconds value once per
 * elapsed second through SetRefushTime until it reaches zero.
 */
using UnityEngine;

public class OutSideBossItem : UIController
{
    UITexture bossbg;

    UILabel label_name;
    UILabel label_lv;
    UILabel label_ref;

    UIToggle uitoggle;

    long refTime = 0;

    /// <summary>
    /// Guards Init so the child lookups run only once, however often SetData is called.
    /// </summary>
    bool binit = false;

    /// <summary>
    /// Seconds left until the refresh. It is counted down locally after SetData sets it, not
    /// re-read from server time.
    /// </summary>
    int refushTime = -1;

    /// <summary>
    /// Time left in the current one-second tick. It is reset to 1 whenever it runs out.
    /// </summary>
    float fexTime = 1f;

    #region 初始化

    void Init()
    {

        if (binit == true)
            return;

        binit = true;

        bossbg = transform.FindChild("bossspr").GetComponent<UITexture>();

        label_name = transform.FindChild("killed/label_name").GetComponent<UILabel>();
        label_lv = transform.FindChild("killed/label_lv").GetComponent<UILabel>();

        label_ref = transform.FindChild("refTime/label_time").GetComponent<UILabel>();

        uitoggle = transform.GetComponent<UIToggle>();

    }
    #endregion

    public void SetData(OutSideBossInfo bossinfo, int index)
    {
        Init();

        StartCoroutine(Helper.SetTexture(bossinfo.BossIcon, bossbg));

        MonsterBase monbase = UnitySingleton<DataManager>.Instance.GetMonster(bossinfo.MonsterID);
        if (monbase != null)
        {
            label_name.text = UnitySingleton<DataManager>.Instance.GetString(monbase.nDisName);
            label_lv.text = "LV." + monbase.Level;
        }

        refTime = UnitySingleton<DataManager>.Instance.GetOutSideBossRefushTime(bossinfo.MonsterID);
        // The millisecond gap is converted to whole seconds. For example, refTime 1,005,000 and
        // ServerTime 1,000,000 give 5000 / 1000 = 5.
        refushTime = (int)(refTime - UnitySingleton<GameApp>.Instance.ServerTime) / 1000;
        if (refushTime > 0 && refTime > 0)
        {
            // The [ff0000] and [-] tags are NGUI colour markup that make the text red.
            label_ref.text = "[ff0000]" + MySingleton<Helper>.Instance.SetLastTimeShow(refushTime) + "[-]";
        }
        else
        {
            label_ref.text = UnitySingleton<DataManager>.Instance.GetString(720261);
        }
    }

    void FixedUpdate()
    {
        fexTime -= Time.fixedDeltaTime;

        if (fexTime <= 0)
        {
            fexTime = 1f;
            SetRefushTime();
        }
    }

    void SetRefushTime()
    {
        refushTime--;

        // A non-positive refTime means no known refresh time, so the fixed string is shown
        // whatever refushTime holds.
        if (refushTime <= 0 || refTime <= 0)
        {
            refushTime = 0;
            label_ref.text = UnitySingleton<DataManager>.Instance.GetString(720261);
            return;
        }

        label_ref.text = "[ff0000]" + MySingleton<Helper>.Instance.SetLastTimeShow(refushTime) + "[-]";

    }

    public void IsCheck(bool boo)
    {
        uitoggle.value = boo;
    }
}
