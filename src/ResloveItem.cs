/*
 * Displays one goods slot (an icon, a quality frame and a stack count), filled either from a Goods
 * instance or from a goods template id. Init must run first, because ClearData and both Enter
 * methods use the widgets it looks up.
 */
using UnityEngine;

public class ResloveItem : MonoBehaviour
{
    public Goods curgood;

    public long ID;

    public int index;

    public int num;

    private UISprite level;

    private UISprite Icon;

    private UILabel number;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void Init()
    {
        Icon = base.transform.FindChild("Icon").GetComponent<UISprite>();
        number = base.transform.FindChild("num").GetComponent<UILabel>();
        level = base.transform.FindChild("level2").GetComponent<UISprite>();
        // Depth 8 makes NGUI draw the quality frame above any widget with a lower depth in the
        // same panel.
        level.depth = 8;
    }

    /// <summary>
    /// Hides both sprites and blanks the count. The index field is left unchanged.
    /// </summary>
    public void ClearData()
    {
        Icon.gameObject.SetActive(value: false);
        level.gameObject.SetActive(value: false);
        curgood = null;
        ID = 0L;
        number.text = string.Empty;
    }

    /// <summary>
    /// When the item has no base info, the call does nothing and the slot keeps what it showed
    /// before. The count appears only for stacks above one, so an amount of 1 leaves the label
    /// empty.
    /// </summary>
    public void EnterData(Goods good)
    {
        GoodsData goodsBaseInfo = good.GoodsBaseInfo;
        if (goodsBaseInfo != null)
        {
            ID = good.ID;
            Icon.spriteName = goodsBaseInfo.IconName;
            Icon.height = 75;
            Icon.width = 75;
            level.height = 80;
            level.width = 80;
            Icon.gameObject.SetActive(value: true);
            if (good.Amount > 1)
            {
                number.text = good.Amount.ToString();
            }
            else
            {
                number.text = string.Empty;
            }
            level.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goodsBaseInfo.Quality);
            level.gameObject.SetActive(value: true);
            curgood = good;
        }
    }

    /// <summary>
    /// Fills the slot from a template id alone: ID and index both take the id, curgood is cleared
    /// and no count is shown. An unknown id only logs an error and leaves the slot as it was.
    /// </summary>
    public void EnterDataByID(int goodid)
    {
        GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(goodid);
        if (goods != null)
        {
            ID = goodid;
            index = goodid;
            Icon.spriteName = goods.IconName;
            Icon.gameObject.SetActive(value: true);
            Icon.height = 75;
            Icon.width = 75;
            level.height = 80;
            level.width = 80;
            Icon.gameObject.SetActive(value: true);
            level.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(goods.Quality);
            level.gameObject.SetActive(value: true);
            number.text = string.Empty;
            curgood = null;
        }
        else
        {
            Helper.LogError("查找不到这个物品:" + goodid);
        }
    }
}
