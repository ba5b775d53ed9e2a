/*
 * Draws one auction log entry in a history row. SetData looks up its child widgets and fetches the
 * goods data for the logged model id. If that data exists, the row shows icon, quality frame,
 * coloured name, quantity and total. If it does not, the row keeps whatever it showed before.
 */
using com.game.proto;
using UnityEngine;

public class HistoryItem : MonoBehaviour
{
    /// <summary>
    /// 物品数量
    /// </summary>
    private UILabel number;

    /// <summary>
    /// 图标
    /// </summary>
    private UISprite goodiocn;

    private UISprite goodqs;

    /// <summary>
    /// 物品名称
    /// </summary>
    private UILabel goodname;

    /// <summary>
    /// 竞价结果
    /// </summary>
    private UILabel total;

    void Start()
    {
    }

    void Update()
    {
    }

    private void Init()
    {
        number = transform.FindChild("good/NumLabel").GetComponent<UILabel>();

        goodiocn = transform.FindChild("good/Icon").GetComponent<UISprite>();
        goodqs = transform.FindChild("good/level").GetComponent<UISprite>();
        goodname = transform.FindChild("Price/Label_Name").GetComponent<UILabel>();
        total = transform.FindChild("Price/Label_total").GetComponent<UILabel>();
    }

    public void SetData(AuctionLog good)
    {
        Init();
        GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(good.itemModelId);
        if (data != null)
        {
            goodiocn.spriteName = data.IconName;
            goodqs.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
            // The name is wrapped in the colour returned for the quality and closed with [-].
            goodname.text = UnitySingleton<DataManager>.Instance.GetNameColor(data.Quality) +
                            UnitySingleton<DataManager>.Instance.GetString(data.TextName) + "[-]";
            // The quantity is itemCount1 minus itemCount2; with 10 and 4 at price 25 the row shows
            // 6 and 150.
            int count = (good.itemCount1 - good.itemCount2);
            number.text = count.ToString();
            total.text = (good.itemPrice * count).ToString();
            long mid = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID;
            // When the main player is the owner, the total is green; otherwise it gets a minus
            // sign and turns red, such as -150.
            if (mid == good.owner)
            {
                total.color = Color.green;
            }
            else
            {
                total.text = "-" + total.text;
                total.color = Color.red;
            }
        }
    }
}
