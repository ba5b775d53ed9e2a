/*
 * Fills a panel with a player's name, level, occupation head icon, and MP and HP bars with text.
 * The first SetRobotInfo call looks up the child widgets once through InitCompent, and later calls
 * reuse them.
 */
using UnityEngine;

public class UIRobotInfo : MonoBehaviour
{
    UILabel NameLabel;
    UILabel LevelLabel;
    UISprite HeadIcon;
    UILabel CurMp;
    UILabel CurHp;
    UISlider Mp;
    UISlider Hp;

    bool bInit;

    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            NameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
            LevelLabel = transform.FindChild("LevelLabel").GetComponent<UILabel>();
            HeadIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();

            Mp = transform.FindChild("Slider_Mp").GetComponent<UISlider>();
            CurMp = Mp.transform.FindChild("label_mp").GetComponent<UILabel>();

            Hp = transform.FindChild("Slider_Hp").GetComponent<UISlider>();
            CurHp = Hp.transform.FindChild("label_hp").GetComponent<UILabel>();
        }
    }

    public void SetRobotInfo(Player player)
    {
        InitCompent();
        NameLabel.text = player.DisName;
        LevelLabel.text = player.byLevel.ToString();
        HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(player.byOccupation);

        // Bar fill is the current MP over max MP; for example 30 of 120 gives 0.25.
        Mp.value = ((float)player.wMp * 1.0f) / (float)player.MaxMP;
        Hp.value = player.curHpBarValue();

        CurMp.text = player.wMp + "/" + player.MaxMP;
        CurHp.text = player.CurHPMaxHpValue();
    }
}
