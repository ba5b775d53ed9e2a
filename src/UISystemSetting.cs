/*
 * Shows the player's local display, sound and account settings and writes each change straight
 * back to LocalSetting.SysSetting. Show copies the stored values into the toggles and slider, and
 * each toggle click copies its new value back and, for most toggles, also passes it to
 * SetSystemSetValue under its own index. The flux toggle is kept on the server as hotkey 17
 * instead. Logout, return to game entry and reset open confirmation tips through CreateTip, and
 * OnMessageBox acts on the OK answer by tip ID. Hide saves the settings.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISystemSetting : UIWindow
{
    private UIToggle hideSameFamily;
    private UIToggle hideNotFriend;
    private UIToggle hideHeadShow;
    private UIToggle hideOtherEffect;
    private UIToggle closeMusic;
    private UIToggle closeLight;
    private UIToggle closeflux;
    private UIToggle cam3d;
    private GameObject userCenter;
    private UISlider maxShowNum;
    private UILabel maxShowNumLab;

    /// <summary>
    /// Account-safety button and the sub-list it expands; both start hidden on each Show.
    /// </summary>
    private GameObject SafeBtn;
    private GameObject SafeBtnList;
    private UI_TiedPhone uiBindMobile;

    private UI_ChangePasswrod uiChangePW;


    /// <summary>
    /// Set on the first call but never read; the lookups in Init run on every Show.
    /// </summary>
    private bool bInit;

    string DescStr = string.Empty;

    /// <summary>
    /// Whether the safety sub-list is open; flipped by Btn_UserSafe and reset by Show.
    /// </summary>
    private bool bShowSafeBtn = false;

    private void Init()
    {
        if (!bInit)
        {
            bInit = true;
        }
        hideSameFamily = transform.FindChild("HSF").GetComponent<UIToggle>();
        hideNotFriend = transform.FindChild("HNF").GetComponent<UIToggle>();
        hideHeadShow = transform.FindChild("HHS").GetComponent<UIToggle>();
        hideOtherEffect = transform.FindChild("HOE").GetComponent<UIToggle>();
        closeMusic = transform.FindChild("CM").GetComponent<UIToggle>();
        closeLight = transform.FindChild("CL").GetComponent<UIToggle>();
        closeflux = transform.FindChild("CR").GetComponent<UIToggle>();
        cam3d = transform.FindChild("CAM").GetComponent<UIToggle>();
        maxShowNum = transform.FindChild("MSN").GetComponent<UISlider>();
        maxShowNumLab = transform.Find("MSN/Label").GetComponent<UILabel>();
        userCenter = transform.FindChild("Btn_UserCenter").gameObject;
        userCenter.SetActive(false);
        DescStr = UnitySingleton<DataManager>.Instance.GetString(700093);

        SafeBtn = transform.FindChild("Btn_UserSafe").gameObject;
        SafeBtnList = transform.FindChild("BtnSafe").gameObject;
        SafeBtn.SetActive(false);
        SafeBtnList.SetActive(false);
        // Sub-windows for password change and phone binding, created through UIManager in Init.
        uiChangePW = UnitySingleton<UIManager>.Instance.CreateChangePass();
        uiBindMobile = UnitySingleton<UIManager>.Instance.CreateTiedPhone(0);
       
    }
    public override void Show()
    {
        Init();
        base.Show();

        hideSameFamily.value = LocalSetting.SysSetting.HideSameFamily;
        hideNotFriend.value = LocalSetting.SysSetting.HideNotFriend;
        hideHeadShow.value = LocalSetting.SysSetting.HideHeadShow;
        hideOtherEffect.value = LocalSetting.SysSetting.HideOtherEffect;
        closeMusic.value = LocalSetting.SysSetting.CloseMusic;
        closeLight.value = LocalSetting.SysSetting.OffLight;
        // DescStr is a format string from the string table with the count as its argument.
        maxShowNumLab.text = string.Format(DescStr, LocalSetting.SysSetting.MaxShowNum);
        // The slider covers 0 to 50 shown objects. Example: MaxShowNum 25 gives 0.5.
        maxShowNum.value = LocalSetting.SysSetting.MaxShowNum * 1f / 50f;
        // The flux toggle mirrors hotkey slot 17 on the main player; 1 means on.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().HotKey[17] == 1)
        {
            closeflux.value = true;
        }
        else
        {
            closeflux.value = false;
        }
        bShowSafeBtn = false;
        SafeBtn.SetActive(false);
        SafeBtnList.SetActive(false);
    }
    public override void Hide()
    {
        LocalSetting.SaveSysSetting();
        base.Hide();
    }
    /// <summary>
    /// Maps clickable names to the cases in _OnClick; toggle names match their child object names.
    /// </summary>
    private static Dictionary<string, int> _dicButtonName = new Dictionary<string, int>
    {
        {"BtnClose", 0}, 
        {"Btn_Close", 1}, 
        {"BtnToLogin", 2},
        {"BtnToSave", 3},
        {"HSF", 4},
        {"HHS", 5},
        {"HNF", 6}, 
        {"HOE", 7}, 
        {"CM", 8}, 
        {"CL", 9},
        {"CR", 10},    
        {"BtnUpLog", 11}, 
        {"BtnOutKa", 12}, 
        {"BtnToEnterGame", 13}, 
        {"Btn_UserCenter", 14}, 
        {"Btn_UserSafe", 15}, 
        {"Btn_ChangePW", 16}, 
        {"Btn_BindMobile", 17}, 
        {"BtnReset", 18}
    };
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }
    private void _OnClick(string name)
    {
        int btnIndex;
        if (_dicButtonName.TryGetValue(name, out btnIndex))
        {
            switch (btnIndex)
            {
                case 0: Hide();
                    break;
                case 1: Hide();
                    break;
                // The tip ID passed here comes back as the index in OnMessageBox, which acts only
                // on OK.
                case 2: UnitySingleton<UIManager>.Instance.CreateTip(false, 700094, UnitySingleton<DataManager>.Instance.GetString(700094), this);
                    break;
                case 3: 
                    break;
                // Each toggle click copies its new state into SysSetting and passes it to
                // SetSystemSetValue under its own index (0 to 4), so the indices don't follow the
                // case order.
                case 4: LocalSetting.SysSetting.HideSameFamily = hideSameFamily.value;
                    LocalSetting.SysSetting.SetSystemSetValue(4, hideSameFamily.value);
                    // The family, stranger and effect toggles also ask UIManager to refresh player
                    // hiding.
                    UnitySingleton<UIManager>.Instance.SetPlayerHide(false);
                    break;
                case 5: LocalSetting.SysSetting.HideHeadShow = hideHeadShow.value;
                    LocalSetting.SysSetting.SetSystemSetValue(1, hideHeadShow.value);
                    break;
                case 6: LocalSetting.SysSetting.HideNotFriend = hideNotFriend.value;
                    LocalSetting.SysSetting.SetSystemSetValue(0, hideNotFriend.value);
                    UnitySingleton<UIManager>.Instance.SetPlayerHide(false);
                    break;
                case 7: LocalSetting.SysSetting.HideOtherEffect = hideOtherEffect.value;
                    LocalSetting.SysSetting.SetSystemSetValue(2, hideOtherEffect.value);
                    UnitySingleton<UIManager>.Instance.SetPlayerHide(false);
                    break;
                case 8: LocalSetting.SysSetting.CloseMusic = closeMusic.value;
                    LocalSetting.SysSetting.SetSystemSetValue(3, closeMusic.value);
                    break;
                // Unlike the other toggles, the light setting is only stored locally, with no
                // SetSystemSetValue call.
                case 9: LocalSetting.SysSetting.OffLight = closeLight.value;
                    break;
                case 10:
                    // Flux is saved as server hotkey 17 with value 1 or 0, matching what Show
                    // reads from HotKey[17].
                    var value = new com.game.proto.ReqPlayerHotkeyMessage();
                    value.key = 17;
                    value.value = closeflux.value ? 1 : 0;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<com.game.proto.ReqLoadFinishMessage>(value, (int)value.msgID));
                    break;
                case 11: Hide();
                    UnitySingleton<UIManager>.Instance.ShowUINotice();
                    break;
                case 12: UnitySingleton<NetManager>.Instance.SendReqBlockCheckMessage();
                    break;
                case 13: UnitySingleton<UIManager>.Instance.CreateTip(false, 700436, UnitySingleton<DataManager>.Instance.GetString(700436), this);
                    break;
                case 14: UnitySingleton<AllSDKManager>.Instance.ShowUserCenter();
                    break;
                // Toggles the safety sub-list open and shut.
                case 15: bShowSafeBtn = !bShowSafeBtn; SafeBtnList.SetActive(bShowSafeBtn);
                    break;
                case 16: if (uiChangePW != null) { uiChangePW.Show(); }
                    break;
                case 17: if (uiBindMobile != null) { uiBindMobile.Show(0); }
                    break;
                // Stores an empty AssetsXml under "K_PAS", then asks for confirmation; on OK the
                // app quits.
                case 18: LocalSetting.SetData("K_PAS", new AssetsXml());
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700504, UnitySingleton<DataManager>.Instance.GetString(700504), this);
                    break;


            }
        }
    }
    /// <summary>
    /// Inverse of the slider mapping in Show. Example: slider 0.5 gives 25, which is stored as a
    /// byte and shown in the label.
    /// </summary>
    public void _OnChangeNum(float value)
    {
        LocalSetting.SysSetting.MaxShowNum = (byte)Helper.DoubleToInt(value * 50);
        maxShowNumLab.text = string.Format(DescStr, LocalSetting.SysSetting.MaxShowNum);
    }
    public override EUIType GetUIType()
    {
        return EUIType.UISYSTEMSETTING;
    }
    /// <summary>
    /// Called when a tip created by this window is answered; only OK triggers an action.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        switch (btnType)
        {
            case EBtnType.OK:
                {
                    if (index == 700094)
                    {
                        UnitySingleton<AllSDKManager>.Instance.LoginOut();
                    }
                    else if (index == 700436)
                    {
                        UnitySingleton<UIManager>.Instance.HideAll();
                        UnitySingleton<GameApp>.Instance.ReturnEnterGame();
                    }
                    else if(index==700504)
                    {
                        Application.Quit();
                    }
                }

                break;
        }
    }
}
