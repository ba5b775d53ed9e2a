/*
 * Shows one boss reward slot as a goods icon with a quality frame, and opens the goods tip when a
 * control whose name starts with BossReward is clicked. SetData resolves the reward model id
 * through GoodsManager and keeps the result for the click handler.
 */
using UnityEngine;

public class OutSideBossReward : UIController {


    UISprite goodspr;
    UISprite goodkuang;

    GoodsData good = null;

    bool bInit = false;

    #region 初始化
    void Init()
    {

        if (bInit == true)
            return;

        bInit = true;

        goodspr = transform.FindChild("icon").GetComponent<UISprite>();
        goodkuang = transform.FindChild("bg").GetComponent<UISprite>();
    }
    #endregion

    public void SetData(RewardData reward, int index)
    {

        Init();

        GoodsData gooddata = UnitySingleton<GoodsManager>.Instance.GetGoods(reward.rewardModelId);
        if (gooddata != null)
        {
            // good changes only when the lookup succeeds, so an unknown id keeps the previous
            // goods, or null, which makes clicks do nothing.
            good = gooddata;
            goodspr.spriteName = gooddata.IconName;
            goodkuang.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(gooddata.Quality);
        }

    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }

    }

    void _OnClick(string name)
    {
        if (name.StartsWith("BossReward"))
        {
            if (good != null)
            {
                UnitySingleton<UIManager>.Instance.ShowGoodsTips(good, ShowType.SHOW_OTHER);
            }
            //打开道具
        }


    }
}
