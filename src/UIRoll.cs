/*
 * Shows up to three roll item slots fed from a queue of roll goods held on DataManager. Init finds
 * the three slot widgets and hides them. SetRoleItems moves one queued item into the first slot
 * that DataManager reports as free, and FixedUpdate repeats this every physics step, so queued
 * items fill free slots one per step. SetRollActive hides any slot that holds a given goods id.
 */
using UnityEngine;
using com.game;

public class UIRoll : UIWindow {
    //最多显示的数量
    const int rollitemCount = 3;
    //物品
    RollItem[] rollitems;
    //初始化
    bool bInit = false;
    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        rollitems = new RollItem[rollitemCount];
        for (int i = 0; i < rollitemCount; i++)
        {
            rollitems[i] = transform.FindChild("rollList/rollItem0" + i).GetComponent<RollItem>();
            rollitems[i].gameObject.SetActive(false);
        }
    }

    public void SetRollActive(long goodid)
    {
        for (int i = 0; i < rollitemCount; i++)
        {
            if (rollitems[i].goodid == goodid)
            {
                rollitems[i]._Hide();
            }
        }
    }

    public void SetRoleItems()
    {
        int index = GetIsShow();
        if (index >= 0)
        {
            if (UnitySingleton<DataManager>.Instance.rollGoodsQunue.Count > 0)
            {
                // Without this check, FixedUpdate running before Show has called Init would
                // dequeue an item that has no slot to go into.
                if (rollitems != null)
                {
                    RollGoodsInfo rollGoodsInfo = UnitySingleton<DataManager>.Instance.rollGoodsQunue.Dequeue();
                    rollitems[index].SetData(rollGoodsInfo, index);
                }
            }
        }
    }
    /// <summary>
    /// 获取哪个位置可以刷新
    /// </summary>
    /// <returns></returns>
    int GetIsShow()
    {
        // Whether a slot is free comes from DataManager flags, not from the slots themselves; the
        // lowest free index wins, and -1 means all three are busy, which leaves the queue
        // untouched.
        if (!UnitySingleton<DataManager>.Instance.rolleOneIsShow)
        {
            return 0;
        }
        else if (!UnitySingleton<DataManager>.Instance.rollTwoIsShow)
        {
            return 1;
        }
        else if (!UnitySingleton<DataManager>.Instance.rollThreeIsShow)
        {
            return 2;
        }
        return -1;
    }
    public override void Show()
    {
        base.Show();
        Init();
        SetRoleItems();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private void FixedUpdate()
    {
        SetRoleItems();
    }

}
