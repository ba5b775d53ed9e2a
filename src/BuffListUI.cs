/*
 * Shows the main player's buffs as text labels in a grid window and rewrites them every second.
 * ShowBuffUI shows the window, finds the grid once, then SetData collects the grid's labels, fills
 * one label per buff from BuffManager and DataManager, and starts a repeating MathRemainTime.
 * HideBuffUI and UpdateBuffUI cancel that repeat before hiding or refilling, so only one repeat
 * runs at a time. SetData keeps each buff's format template and buff object in parallel arrays for
 * the timer to reuse.
 */
using com.game;
using UnityEngine;

public class BuffListUI : UIWindow
{
    private UIGrid uitabel;
    private UILabel[] buffUilabels;
    private string[] buffDescs;
    private BasicBuff[] basicBuffs;
    private bool bInit = false;



    private void Init()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;
        // The grid is found once; InitTable and SetData read it, so Init has to run before
        // SetData.
        uitabel = transform.FindChild("BuffList/uitable").GetComponent<UIGrid>();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    OnClick(name);
                }
                break;
        }
    }

    private void OnClick(string name)
    {
        switch (name)
        {
            case "btnClose":
                UnitySingleton<UIManager>.Instance.HideBuffListUI();
                break;
            default:
                // Any other button name is only logged.
                Helper.LogError("无此按键事件:" + name);
                break;

        }
    }

    public void ShowBuffUI()
    {
        Show();

        Init();

        SetData();
    }

    public void HideBuffUI()
    {
        // Stops the one-second rewrite so it does not keep running while the window is hidden.
        CancelInvoke("MathRemainTime");
        Hide();
    }

    private void SetData()
    {
        // The label array is rebuilt from the grid's current children on every fill.
        InitTable();

        long playerID = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID;
        int buffCount = UnitySingleton<BuffManager>.Instance.GetBuffCountByRoleID(playerID);
        // Both arrays are sized by the buff count, but only as many buffs as there are labels are
        // stored; MathRemainTime stops at the shorter of the two arrays.
        buffDescs = new string[buffCount];
        basicBuffs = new BasicBuff[buffCount];
        //隐藏label
        for (int i = 0; i < buffUilabels.Length; i++)
        {
            buffUilabels[i].gameObject.SetActive(false);
        }
        int index = 0;
        foreach (BasicBuff buff in UnitySingleton<BuffManager>.Instance.GetBuffDicByRoleID(playerID).Values)
        {
            int descid = UnitySingleton<DataManager>.Instance.GetBuffDataByLv(buff.ModelID, buff.Level).DescriptionID;
            // A zero description ID is only logged, and the lookup still goes ahead with it.
            if (descid == 0)
            {
                Helper.LogError("当前BUFF描述信息为空");
            }
            string name = UnitySingleton<DataManager>.Instance.GetString(descid);
            // The unformatted template is kept so the timer can format it again with fresh values.
            buffDescs[index] = name;
            basicBuffs[index] = buff;
            //剩余时间,洗髓特殊处理
            if (buff.BuffValue > 0)
            {
                name = string.Format(name, buff.BuffValue);
            }
            else
            {
                name = string.Format(name, buff.RemainderTime);
            }

            // Buffs beyond the label count are not shown.
            if (index >= buffUilabels.Length)
                break;
            buffUilabels[index].gameObject.SetActive(true);
            buffUilabels[index].text = name;
            
            // Each label is moved under the grid with zero position and unit scale, so the grid
            // alone decides where it sits.
            buffUilabels[index].transform.parent = uitabel.transform;
            buffUilabels[index].transform.localPosition = Vector3.zero;
            buffUilabels[index].transform.localScale = Vector3.one;
            index++;
        }
        uitabel.repositionNow = true;
        uitabel.Reposition();
        // First rewrite runs at once, then every second.
        InvokeRepeating("MathRemainTime",0f, 1f);
    }
    /// <summary>
    /// 初始化标签数组
    /// </summary>
    private void InitTable()
    {
        // Each grid child is looked up by the name label_buff0 followed by its index, for example
        // label_buff00 to label_buff04 for five children.
        int childCount =uitabel.transform.childCount;
        buffUilabels = new UILabel[childCount];
        for (int i = 0; i < childCount; i++)
        {
            string path = "label_buff0" + i;
            buffUilabels[i] = uitabel.transform.FindChild(path).GetComponent<UILabel>();
            buffUilabels[i].text = string.Empty;
        }
    }
    /// <summary>
    /// 删除当前若干个Buff图标
    /// </summary>
    /// <param name="id"></param>
    public void DelBuffByID(long id)
    {
        // Destroys every grid child whose name equals the id written as decimal text.
        for (int i = 0; i < uitabel.transform.childCount; i++)
        {
            GameObject obj = uitabel.transform.GetChild(i).gameObject;
            if (obj.name == id.ToString())
            {
                DestroyObject(obj);
            }
        }
    }

	//添加
	public void UpdateBuffUI()
	{
		// Cancelled first because SetData starts a new repeat, and two would run side by side.
		CancelInvoke("MathRemainTime");
		SetData();
	}


    private void MathRemainTime()
    {
		// Reads BuffValue and RemainderTime from the stored buff objects on each tick, with the
		// same choice rule as SetData.
		for (int i = 0; i < buffDescs.Length && i < buffUilabels.Length; i++)
        {
            if (basicBuffs[i].BuffValue > 0)
            {
                buffUilabels[i].text = string.Format(buffDescs[i], basicBuffs[i].BuffValue);
            }
            else
            {
                buffUilabels[i].text = string.Format(buffDescs[i], basicBuffs[i].RemainderTime);
            }
        }
    }
}
