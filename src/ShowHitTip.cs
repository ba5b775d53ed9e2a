using UnityEngine;

/// <summary>
/// Floating "got item" tip in the centre of the screen: the item's icon, name and count, shown
/// for a few seconds after an item is picked up.
/// </summary>
public class ShowHitTip : MonoBehaviour
{
    UISprite sprIcon;
    UILabel labName;
    bool bInit = false;
    float showTime = 0f;

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        sprIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows goodsdata with num for 3 seconds; a new call restarts the time.
    /// </summary>
    public void ShowHittip(GoodsData goodsdata, long num)
    {
        if (goodsdata == null)
            return;
        InitCompent();
        sprIcon.spriteName = goodsdata.IconName;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(goodsdata.TextName) + " x" + num.ToString();
        showTime = 3f;
        gameObject.SetActive(true);
    }

    void FixedUpdate()
    {
        if (showTime <= 0f)
            return;
        showTime -= Time.deltaTime;
        if (showTime <= 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
