/*
 * Lets the player edit auto-combat settings and start or stop auto combat, using slots of the main
 * player's HotKey array as the stored values: slots 6, 8, 10, 11, 12 and 27 hold toggles as 1 or
 * 0, and slots 7 and 9 hold HP and MP percentages. Show runs InitCompent to find the child
 * widgets, then base.Show, then InitData to copy the slot values into the widgets. Changes go back
 * to the server through SendToServerPlayerHotkey, one slot per call. bfirst mutes change detection
 * while InitData fills the widgets. bChangeSet records whether anything was edited, and it decides
 * whether Cancel saves before closing.
 */
using UnityEngine;
using com.game.proto;
using System;

public class UIAutoFight : UIWindow
{
    UIToggle HpCheck;
    UIToggle MpCheck;
    UIToggle GoodsCheck;
    UIToggle GroupCheck;
    UIToggle ReliveCheck;
    UIToggle CheckFar;

    UISlider Hpbar;
    UISlider MpBar;

    UISlider FarBar;

    UILabel HpLabel;
    UILabel MpLabel;
    UILabel BtnOkLabel;
    UILabel BtnCancelLabel;
    UILabel FarLabel;

    string strhp = string.Empty;
    string strmp = string.Empty;
    /// <summary>
    /// True once a setting has been edited in this session, which makes Cancel save. It starts as
    /// true on the first open and is reset to false on every later open.
    /// </summary>
    bool bChangeSet = false;

    bool bInit = false;
    /// <summary>
    /// While true, the slider callbacks only refresh their labels and do not count as user edits.
    /// This covers the slider events fired when InitData writes the stored values into the sliders.
    /// </summary>
    bool bfirst = true;

    public UIAutoFight()
    {

    }

    /// <summary>
    /// Finds the widgets only on the first call, guarded by bInit. Later calls just reset the edit
    /// flag and the Cancel label, because the cached widget references are reused.
    /// </summary>
    void InitCompent()
    {
        bfirst = true;
        // On a reopen, nothing is found again. bChangeSet goes back to false, so Cancel will close
        // without saving unless ShowChange runs.
        if (bInit)
        {
            bChangeSet = false;
            BtnCancelLabel.text = UnitySingleton<DataManager>.Instance.GetString(710184);
            return;
        }
        bInit = true;
        bChangeSet = true;
        HpCheck = transform.FindChild("CheckHp").GetComponent<UIToggle>();
        MpCheck = transform.FindChild("CheckMp").GetComponent<UIToggle>();
        GoodsCheck = transform.FindChild("CheckGoods").GetComponent<UIToggle>();
        GroupCheck = transform.FindChild("CheckGroup").GetComponent<UIToggle>();
        ReliveCheck = transform.FindChild("CheckRelive").GetComponent<UIToggle>();
        CheckFar = transform.FindChild("CheckFar").GetComponent<UIToggle>();


        Hpbar = transform.FindChild("HpBar").GetComponent<UISlider>();
        MpBar = transform.FindChild("MpBar").GetComponent<UISlider>();
        FarBar = transform.FindChild("FarBar").GetComponent<UISlider>();
        HpLabel = HpCheck.transform.FindChild("label").GetComponent<UILabel>();
        MpLabel = MpCheck.transform.FindChild("label").GetComponent<UILabel>();
        BtnOkLabel = transform.FindChild("Btn_OK/label").GetComponent<UILabel>();
        BtnCancelLabel = transform.FindChild("Btn_Cancel/label").GetComponent<UILabel>();
        strhp = UnitySingleton<DataManager>.Instance.GetString(700107);
        strmp = UnitySingleton<DataManager>.Instance.GetString(700108);
        FarLabel = transform.FindChild("FarLabel").GetComponent<UILabel>();
    }

    public override void Show()
    {
        // Widgets must be cached before InitData writes to them, so InitCompent has to run first.
        InitCompent();
        base.Show();
        InitData();
    }

    /// <summary>
    /// Copies the main player's stored HotKey slots into the toggles, sliders and labels, and sets
    /// the OK label from the current auto-fight state.
    /// </summary>
    void InitData()
    {
        bfirst = true;
        Player player = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
        //HpCheck
        if (player.HotKey[6] == 1)
            HpCheck.value = true;
        else
            HpCheck.value = false;
        //HpBar
        int hpNum = player.HotKey[7];
        // Only values from 1 to 100 are used. For example, 40 turns "s%" in strhp into "40%" and
        // sets the slider to 0.4. A value of 0 or of 150 falls back to 75% and 0.75.
        if (hpNum > 0 && hpNum <= 100)
        {
            string strHpNum = strhp.Replace("s%", hpNum.ToString() + "%");
            HpLabel.text = strHpNum;
            Hpbar.value = hpNum * 1f / 100f;
        }
        else
        {
            string strHpNum = strhp.Replace("s%", "75%");
            HpLabel.text = strHpNum;
            Hpbar.value = 0.75f;
        }
        //MpCheck
        if (player.HotKey[8] == 1)
            MpCheck.value = true;
        else
            MpCheck.value = false;
        //MpBar
        hpNum = player.HotKey[9];
        // Same rule for the MP slot 9, with the same 75% fallback. hpNum is reused here to hold
        // the MP value.
        if (hpNum > 0 && hpNum <= 100)
        {
            string strHpNum = strmp.Replace("s%", hpNum.ToString() + "%");
            MpLabel.text = strHpNum;
            MpBar.value = hpNum * 1f / 100f;
        }
        else
        {
            string strHpNum = strmp.Replace("s%", "75%");
            MpLabel.text = strHpNum;
            MpBar.value = 0.75f;
        }
        //GoodsCheck
        if (player.HotKey[10] == 1)
            GoodsCheck.value = true;
        else
            GoodsCheck.value = false;

        //追击距离
        if (player.HotKey[27] == 1)
        {
            CheckFar.value = true;
        }
        else
        {
            CheckFar.value = false;
        }

        //GroupCheck
        if (player.HotKey[11] == 1)
            GroupCheck.value = true;
        else
            GroupCheck.value = false;
        //ReliveCheck
        if (player.HotKey[12] == 1)
            ReliveCheck.value = true;
        else
            ReliveCheck.value = false;

        // The OK button label shows one of two strings, depending on whether auto combat is
        // already running.
        if (player.bAutoFight)
            BtnOkLabel.text = UnitySingleton<DataManager>.Instance.GetString(700105);
        else
            BtnOkLabel.text = UnitySingleton<DataManager>.Instance.GetString(700106);
        // From here on, slider movements count as user edits.
        bfirst = false;
    }

    /// <summary>
    /// Every close sends the HP and MP toggles, both slider percentages and the slot 27 toggle to
    /// the server, before the base window hides.
    /// </summary>
    public override void Hide()
    {
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(6, HpCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(7, (int)(Hpbar.value * 100));
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(8, MpCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(9, (int)(MpBar.value * 100));
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(27, CheckFar.value == true ? 1 : 0);
        base.Hide();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _Onclick(name);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// A Cancel answer to message box 1111 switches the relive toggle back off.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        if (btnType == EBtnType.Cancel)
        {
            if (index == 1111)
            {
                ReliveCheck.value = false;
            }
        }

    }

    /// <summary>
    /// After setup, an edit is marked only when the truncated slider percentage differs from stored
    /// slot 7. The label is refreshed in either case.
    /// </summary>
    public void OnSliderChangeHp()
    {
        if (!bfirst)
        {
            int nowHp = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[7];
            // The cast truncates, so a slider value of 0.756 becomes 75.
            int setHp = (int)(Hpbar.value * 100);
            if (nowHp != setHp)
            {
                ShowChange();
            }
        }
        string str = ((int)(Hpbar.value * 100)).ToString() + "%";
        HpLabel.text = strhp.Replace("s%", str);
    }

    public void OnSliderChangeMp()
    {
        if (!bfirst)
        {
            int nowMp = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[9];
            int setMp = (int)(MpBar.value * 100);
            if (nowMp != setMp)
            {
                ShowChange();
            }
        }
        string str = ((int)(MpBar.value * 100)).ToString() + "%";
        MpLabel.text = strmp.Replace("s%", str);
    }

    /// <summary>
    /// This one compares slot 27 with the FarBar percentage, then shows a number derived from the
    /// slider.
    /// </summary>
    public void OnSliderChangeFar()
    {
        if (!bfirst)
        {
            int nowMp = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[27];
            int setMp = (int)(FarBar.value * 100);
            if (nowMp != setMp)
            {
                ShowChange();
            }
        }
        // Maps the slider range 0–1 onto 3–10. For example, 0 gives 3, 1 gives 10, and 0.5 gives
        // (int)6.5, which is 6.
        string str = ((int)(FarBar.value * 7 + 3)).ToString();
        FarLabel.text = str;
    }

    void _Onclick(string name)
    {
        switch (name)
        {
            // Saves every slot first only if an edit was recorded, and then closes. Hide then
            // sends its own subset of slots as well.
            case "Btn_Cancel":
                if (bChangeSet)
                {
                    SetHotKey();
                }
                Hide();
                break;
            case "Btn_OK":
                BtnOk();
                break;
            case "CheckHp":
                // While the guide is showing, the HP toggle is forced on whatever was clicked.
                if (UnitySingleton<UIManager>.Instance.IsShowGuide)
                {
                    HpCheck.value = true;
                }
                ShowChange();
                break;
            case "CheckMp":
                if (UnitySingleton<UIManager>.Instance.IsShowGuide)
                {
                    MpCheck.value = true;
                }
                ShowChange();
                break;
            case "CheckRelive":
                ShowChange();
                break;
            case "CheckGroup":
                ShowChange();
                break;
            case "CheckGoods":
                ShowChange();
                break;
            case "HpBar":
                ShowChange();
                break;
            case "MpBar":
                ShowChange();
                break;
        }
    }

    /// <summary>
    /// Marks the session as edited the first time only, and relabels the Cancel button at that
    /// point.
    /// </summary>
    void ShowChange()
    {
        if (!bChangeSet)
        {
            bChangeSet = true;
            BtnCancelLabel.text = UnitySingleton<DataManager>.Instance.GetString(710054);
        }
    }

    /// <summary>
    /// Sends all eight settings slots from the current widget values and sets the OK label to the
    /// string used when auto combat is running.
    /// </summary>
    void SetHotKey()
    {
        BtnOkLabel.text = UnitySingleton<DataManager>.Instance.GetString(700105);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(6, HpCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(7, (int)(Hpbar.value * 100));
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(8, MpCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(9, (int)(MpBar.value * 100));
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(10, GoodsCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(11, GroupCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(12, ReliveCheck.value == true ? 1 : 0);
        UnitySingleton<NetManager>.Instance.SendToServerPlayerHotkey(27, CheckFar.value == true ? 1 : 0);
    }
    /// <summary>
    /// Works as a toggle. If auto combat is on, it switches it off and relabels, and the window
    /// stays open. Otherwise it saves all settings, turns auto combat on and closes the window.
    /// </summary>
    void BtnOk()
    {
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight)
        {
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetAutoFight(false);
            BtnOkLabel.text = UnitySingleton<DataManager>.Instance.GetString(700106);
        }
        else
        {
            SetHotKey();
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetAutoFight(true);
            Hide();
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UIAutoFight;
    }
}
