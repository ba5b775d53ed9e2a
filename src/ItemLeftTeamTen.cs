/*
 * Renders one entry of the ten-player team list: class icon, name, health fraction and a single
 * status text. SetData looks up the child widgets on its first call and then rewrites every field.
 */
using UnityEngine;
using com.game.proto;

public class ItemLeftTeamTen : MonoBehaviour
{
    private UISprite icon;
    private UILabel labelName;
    private UISlider hp;
    private UILabel labelstate;

    private bool bInit = false;

    #region 初始化
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;

        icon = transform.FindChild("icon/icon").GetComponent<UISprite>();
        labelName = transform.FindChild("labelname").GetComponent<UILabel>();
        hp = transform.FindChild("hp").GetComponent<UISlider>();
        labelstate = transform.FindChild("labelstate").GetComponent<UILabel>();
    }
    #endregion //初始化

    #region 接口

    //刷新数据
    public void SetData(RelationBaseData data)
    {
        Init();
        icon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(data.occupation);
        labelName.text = data.playerName;
        // Float division: hp 45 of maxHp 90 sets the slider to 0.5.
        hp.value = 1f*data.hp/ data.maxHp;
        // Cleared first so an online, living player who is not away shows no status; otherwise the
        // first match of offline, dead or away is shown.
        labelstate.text = string.Empty;
        if(data.bLine==0)
        {
            labelstate.text = UnitySingleton<DataManager>.Instance.GetString(700214);
        }
        else if (data.isdie==1)
        {
            labelstate.text =UnitySingleton<DataManager>.Instance.GetString(700216);
        }
        else if (data.isAway==1)
        {
            labelstate.text = UnitySingleton<DataManager>.Instance.GetString(700215);
        }




    }

    //销毁，更新的时候都会销毁
    public void DestoryMe()
    {
        // The whole item GameObject is destroyed, not just this component.
        GameObject.Destroy(gameObject);


    }
    #endregion //接口
}
