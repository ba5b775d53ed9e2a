/*
 * Shows a kill announcement window. SetWarKillTips picks the head icon from the message's job and
 * a localized line from its kill counts, then shows the window. End destroys the window's object.
 */
using com.game;
using com.game.proto;
using UnityEngine;

public class UIWarKillTips : UIWindow {
    UILabel TipLabel;
    UISprite HeadIcon;
    /// <summary>
    /// 初始化UI组件
    /// </summary>
    void InitCompent() {
        // Runs on every SetWarKillTips call, with no guard, so both children are found again each
        // time.
        TipLabel = transform.FindChild("DescLabel").GetComponent<UILabel>();
        HeadIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
    }
    public void SetWarKillTips(ResKilledInfoMessage msg) {
        InitCompent();
        HeadIcon.spriteName = MySingleton<Helper>.Instance.GetHeadIconByOcc(msg.job);
        // First blood takes priority over the kill count, which takes priority over the 15-second
        // count. killed 5 reads string 600132, while killed 1 to 3 sets no text. killedIn15S 2
        // reads 600122.
        if (msg.firstblood) {
            TipLabel.text = UnitySingleton<DataManager>.Instance.GetString(600121,msg.name);
        } else if (msg.killed != 0) {
            if (msg.killed > 3 && msg.killed <= 9)
            {
                TipLabel.text = UnitySingleton<DataManager>.Instance.GetString(600130 + msg.killed - 3,msg.name);
            }
            if (msg.killed > 9)
            {
                TipLabel.text = UnitySingleton<DataManager>.Instance.GetString(600136,msg.name);
            }
        } else if (msg.killedIn15S != 0) {
            if (msg.killedIn15S > 1 && msg.killedIn15S <= 10) {
                TipLabel.text = UnitySingleton<DataManager>.Instance.GetString(600121 + msg.killedIn15S - 1,msg.name);
            } else if (msg.killedIn15S > 10) {
                TipLabel.text = UnitySingleton<DataManager>.Instance.GetString(600136,msg.name);
            }
        }
        Show();
    }
    public void End() {
        Destroy(gameObject);
    }
}
