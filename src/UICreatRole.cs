/*
 * Runs the character-creation window: the player picks one of up to five occupations, gets a
 * random or typed name, and sends the new character to the game server. A single PlayerDisplay
 * held in pd collects the choice. Each occupation click updates pd, refreshes the introduction
 * sprites and voice through SelectProfession and PlayerSound, and asks UIManager to redraw the
 * model. InitCompnent must run before Show, because Show and RandomInfo write to labels and
 * toggles that only it looks up. Creation is two steps: SendNameForCheck sends a name-check
 * request, and CreateRole then either sends the create request directly or first opens a base/high
 * model chooser, depending on the RoleModelChose setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.game.proto;

public class UICreatRole : UIWindow
{
    /// <summary>
    /// Holds the character being built. Show replaces it with a fresh instance, and its ModelId,
    /// Sex and Occupation are later copied into the create request.
    /// </summary>
    private PlayerDisplay pd = new PlayerDisplay();

    private UIToggle Choose1;
    private UILabel labProfessorDesc;
    private UILabel labServer;
    private UIInput inputName;
    private UILabel titlelabel;
    private UILabel ConstellationLable;
    private UITexture texture;
    private UISprite uiHead;
    private UISprite uiConstellation;
    private UISlider uiStature;

    private UISprite IntroductionSprite;
    private UILabel IntroductionLabel;
    private UISprite IntroductionOcc;

    private AudioSource CheckSound;

    private GameObject OccSP;
    private UISprite OccIcon;
    private UISprite OccName;

    /// <summary>
    /// One character per occupation button, in the order Choose1 to Choose5; a '1' at index N shows
    /// button N+1. Example: "10110" shows Choose1, Choose3 and Choose4 and hides Choose2 and
    /// Choose5.
    /// </summary>
    private string occlimits = string.Empty;
    private int CurModelid = 0;

    /// <summary>
    /// Panel for choosing the base or high model. CreateRole opens it when RoleModelChose is off,
    /// and while it is visible the bottom bar is hidden.
    /// </summary>
    private GameObject UIChoseModel = null;

    private UIToggle BaseToggle;

    /// <summary>
    /// 0 for the base toggle and 1 for the high toggle; SendCreateRole sends it as createroleModel.
    /// </summary>
    private int ChoseModelID = 0;

    private UILabel ModelDescLabel;

    /// <summary>
    /// Cleared when an occupation button switches models. FixedUpdate sets it back after ClickTime
    /// runs out, and ChangeModel sets it back at once.
    /// </summary>
    private bool canClick = true;

    /// <summary>
    /// Seconds left in the countdown that FixedUpdate runs while canClick is false; restored to 1.5
    /// when the countdown ends.
    /// </summary>
    private float ClickTime = 1.5f;

    private GameObject bottomObj = null;

    /// <summary>
    /// Looks up every child widget by its path under this window's transform, so the prefab's
    /// hierarchy and these path strings must match or the lookups fail here.
    /// </summary>
    public void InitCompnent()
    {
        ChoseModelID = 0;
        UIChoseModel = transform.FindChild("Center/UIChoseModel").gameObject; 
        ModelDescLabel = UIChoseModel.transform.FindChild("ModelDescLabel").GetComponent<UILabel>(); 
        BaseToggle = UIChoseModel.transform.FindChild("BaseToggle").GetComponent<UIToggle>(); 
        
        inputName = transform.FindChild("Bottom/Input_Name").GetComponent<UIInput>();
        labServer = transform.FindChild("TopRight/Server_Info/Label_Server").GetComponent<UILabel>();

        IntroductionSprite = transform.FindChild("RightAera/Introduction/occbg").GetComponent<UISprite>();
        IntroductionLabel = transform.FindChild("RightAera/Introduction/label").GetComponent<UILabel>();
        IntroductionOcc = transform.FindChild("TopRight/ArributePic/bg1").GetComponent<UISprite>();

        CheckSound = transform.GetComponent<AudioSource>();
        // Adds an AudioSource when the window has none, so PlayerSound always has a source to play
        // on.
        if (CheckSound == null)
        {
            CheckSound = ((Component)transform).gameObject.AddComponent<AudioSource>();
        }

        OccSP = transform.FindChild("Center/OccSp").gameObject;
        OccIcon = OccSP.transform.FindChild("OccIcon").GetComponent<UISprite>();
        OccName = OccSP.transform.FindChild("OccName").GetComponent<UISprite>();

        Choose1 = transform.FindChild("LeftAera/ChooseList/Choose1").GetComponent<UIToggle>();  

        occlimits = UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.OccLimitKey;
        bottomObj = transform.FindChild("Bottom").gameObject;

        // Each occupation button is shown only when its index in occlimits holds '1'. Indices at
        // or past the end of the string hide the button.
        if (isture(0) == true)
        {
            transform.FindChild("LeftAera/ChooseList/Choose1").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("LeftAera/ChooseList/Choose1").gameObject.SetActive(false);
        }

        if (isture(1) == true)
        {
            transform.FindChild("LeftAera/ChooseList/Choose2").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("LeftAera/ChooseList/Choose2").gameObject.SetActive(false);
        }

        if(isture(2) == true)
        {
            transform.FindChild("LeftAera/ChooseList/Choose3").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("LeftAera/ChooseList/Choose3").gameObject.SetActive(false);
        }
        if (isture(3) == true)
        {
            transform.FindChild("LeftAera/ChooseList/Choose4").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("LeftAera/ChooseList/Choose4").gameObject.SetActive(false);
        }
        if (isture(4) == true)
        {
            transform.FindChild("LeftAera/ChooseList/Choose5").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("LeftAera/ChooseList/Choose5").gameObject.SetActive(false);
        }

        // Starts with the model chooser closed and the name bar visible, which is the same state
        // Btn_ReturnCreat restores.
        UIChoseModel.SetActive(false);
        bottomObj.SetActive(true);
    }

    /// <summary>
    /// Returns true only when occlimits has a character at index id and that character is "1". Any
    /// other character, or an id at or past the length, gives false. Example: with occlimits "01",
    /// id 0 gives false, id 1 gives true and id 2 gives false.
    /// </summary>
    private bool isture(int id)
    {
        if (id<occlimits.Length)
        {
            string aaa = occlimits.Substring(id, 1);
              
            if (aaa.Equals("1"))
            {
               return true;
            }
            else
            {
               return false;
            }
        }
        else
        {
            return false;
        }

        
    }


    /// <summary>
    /// Only clicks are handled; every other UI event is ignored.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                {
                    Onclick(name);
                    
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Redraws the model for the current pd and re-enables canClick without resetting ClickTime, so
    /// a later countdown may start below 1.5 seconds.
    /// </summary>
    public void ChangeModel()
    {
        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);
        canClick = true;
    }
    private void Onclick(string name)
    {
        switch (name)
        {
            case "Choose1":
                {
                    // Nothing happens when the clicked occupation is already selected, so repeated
                    // clicks neither replay the voice nor redraw the model. Each branch sets pd's
                    // model id and occupation before ChangeModel so the redraw uses the new
                    // values.
                    if (pd.Occupation != (int)EOCCUPATION.OC_BERSERKER)
                    {
                        canClick = false;
                        SelectProfession((int)EOCCUPATION.OC_BERSERKER);
                        pd.ModelId = 5004;
                        pd.Occupation = (int)EOCCUPATION.OC_BERSERKER;
                        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);
                    }

                    break;
                }
            case "Choose2":
                {
                    if (pd.Occupation != (int)EOCCUPATION.OC_ASSASSIN)
                    {
                        canClick = false;
                        SelectProfession((int)EOCCUPATION.OC_ASSASSIN);
                        pd.ModelId = 7004;
                        pd.Occupation = (int)EOCCUPATION.OC_ASSASSIN;
                        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);
                    }
                    break;
                }
            case "Choose3":
                {
                    if (pd.Occupation != (int)EOCCUPATION.OC_MAGE)
                    {
                        canClick = false;
                        SelectProfession((int)EOCCUPATION.OC_MAGE);
                        pd.ModelId = 6004;
                        pd.Occupation = (int)EOCCUPATION.OC_MAGE;
                        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);
                    }
                    break;
                }
            case "Choose4":
                {
                    if (pd.Occupation != (int)EOCCUPATION.OC_MADWARRIOR)
                    {
                        canClick = false;
                        SelectProfession((int)EOCCUPATION.OC_MADWARRIOR);
                        pd.ModelId = 8004;
                        pd.Occupation = (int)EOCCUPATION.OC_MADWARRIOR;
                        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);
                    }
                    break;
                }
            case "Choose5":
                {
                    if (pd.Occupation != (int)EOCCUPATION.OC_SHAMAN)
                    {
                        canClick = false;
                        SelectProfession((int)EOCCUPATION.OC_SHAMAN);
                        pd.ModelId = 9004;
                        pd.Occupation = (int)EOCCUPATION.OC_SHAMAN;
                        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);
                    }

                    break;
                }
            case "Btn_CreatRole":
                {//发送创建角色名字验证请求
                    SendNameForCheck();
                    break;
                }
            case "Btn_RandomName":
                {//随机取名名字
                    GetRandomName();
                    break;
                }
            // Undoes the chooser opened by CreateRole: it resets to the base toggle and model 0,
            // hides the panel and shows the bottom bar again.
            case "Btn_ReturnCreat":
                {
                    BaseToggle.value = true;
                    ChoseModelID = 0;
                    UIChoseModel.SetActive(false);
                    bottomObj.SetActive(true);
                    break;
                }
            // Shows the server wait indicator, then sends the create request with the model chosen
            // through BaseToggle or HighToggle.
            case "Btn_CreatRoleModel":
                {
                    UnitySingleton<UIManager>.Instance.ShowServerWait(true);
                    SendCreateRole();
                    break;
                }
            // The two toggles set ChoseModelID and swap the description text shown in the chooser.
            case "BaseToggle":
                {
                    ChoseModelID = 0;
                    ModelDescLabel.text = UnitySingleton<DataManager>.Instance.GetString(744062);
                    break;
                }
            case "HighToggle":
                {
                    ChoseModelID = 1;
                    ModelDescLabel.text = UnitySingleton<DataManager>.Instance.GetString(744063);
                    break;
                }
            default:
                break;
        }
    }

    private void SendNameForCheck()
    {//发送角色名字查重
        string badw;
        // Valid lengths are 2 to 17 string characters inclusive, counted in characters, not bytes.
        // An 18-character name gets tip 700051 and a 1-character name gets tip 720205. The later
        // checks run only on names whose length is inside that range.
        int namelength = inputName.value.Length;
        if (namelength > 17)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700051);
            return;
        }
        else if (namelength < 2)
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 720205);
            return;
        }
        else if (string.IsNullOrEmpty(inputName.value))
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700052);
            return;
        }
        else if (MySingleton<Helper>.Instance.CheckStrSpecial(inputName.value) || MySingleton<Helper>.Instance.CheckWords(inputName.value, out badw))
        {
            // Reached when CheckStrSpecial rejects the name or CheckWords flags it. CheckWords
            // runs only if CheckStrSpecial returned false.
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700053);
            return ;
        }

        ReqCheckNameMessage req = new ReqCheckNameMessage();
        req.type = 1;
        req.name = inputName.value;
        // The wait indicator is shown here only when RoleModelChose is on, which is the case where
        // CreateRole sends the create request without opening the chooser. Otherwise
        // Btn_CreatRoleModel shows it later.
        if (UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.RoleModelChose)
            UnitySingleton<UIManager>.Instance.ShowServerWait(true);

        // Serializes the request with its own msgID as the message id and sends it on the game
        // connection. Everything held by EffectManager is removed after the send.
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqCheckNameMessage>(req, (int)req.msgID) );
        UnitySingleton<EffectManager>.Instance.RemoveAll();
    }
    /// <summary>
    /// Second step of creation, public so other code can call it. With RoleModelChose on it sends
    /// the create request at once. Otherwise it opens the model chooser with the base description,
    /// and the send is left to Btn_CreatRoleModel.
    /// </summary>
    public void CreateRole()
    {
        if (UnitySingleton<GameApp>.Instance.Gameconfigure.gameShowInfo.RoleModelChose)
        {
            SendCreateRole();
        }
        else
        {
            UIChoseModel.SetActive(true);
            bottomObj.SetActive(false);
            ModelDescLabel.text = UnitySingleton<DataManager>.Instance.GetString(744062);
        }
    }

    private void SendCreateRole()
    {
        // Builds the request from pd and the name field. Country is always 0, and sex and job are
        // narrowed to sbyte. Head and Stature are never set in this class, so they carry whatever
        // the PlayerDisplay created in Show holds.
        ReqCreateCharacterMessage msg = new ReqCreateCharacterMessage();
        msg.icon = pd.Head;
        msg.stature = pd.Stature;
        msg.characterModelId = pd.ModelId;
        msg.sex = (sbyte)pd.Sex;
        msg.country = 0;
        msg.job = (sbyte)pd.Occupation;
        msg.name = inputName.value;
        msg.createroleModel = ChoseModelID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqCreateCharacterMessage>(msg, (int)msg.msgID));
    }
    /// <summary>
    /// Plays the occupation's voice, then sets the introduction background, the text, the status
    /// icon, and the centre icon and name sprites. An occupation outside the five cases leaves the
    /// previous sprites and text in place. MakePixelPerfect then resizes the introduction sprite to
    /// its current image.
    /// </summary>
    private void SelectProfession(int type)
    {
        PlayerSound(type);
        switch (type)
        {
            case (int)EOCCUPATION.OC_BERSERKER:
                {
                    IntroductionSprite.spriteName = "Login_QS";
                    IntroductionLabel.text = UnitySingleton<DataManager>.Instance.GetString(710083);
                    IntroductionOcc.spriteName = "Status_guard";
                    OccIcon.spriteName = "Login_QS";
                    OccName.spriteName = "Login_QS2";
                    break;
                }
            case (int)EOCCUPATION.OC_MAGE:
                {
                    IntroductionSprite.spriteName = "Login_FS";
                    IntroductionLabel.text = UnitySingleton<DataManager>.Instance.GetString(710082);
                    IntroductionOcc.spriteName = "Status_mage";
                    OccIcon.spriteName = "Login_FS";
                    OccName.spriteName = "Login_FS2";
                    break;
                }
            case (int)EOCCUPATION.OC_ASSASSIN:
                {
                    IntroductionSprite.spriteName = "Login_LR";
                    IntroductionLabel.text = UnitySingleton<DataManager>.Instance.GetString(710084);
                    IntroductionOcc.spriteName = "Status_hunter";
                    OccIcon.spriteName = "Login_LR";
                    OccName.spriteName = "Login_LR2";
                    break;
                }
            case (int)EOCCUPATION.OC_MADWARRIOR:
                {
                    IntroductionSprite.spriteName = "Login_ZS";
                    IntroductionLabel.text = UnitySingleton<DataManager>.Instance.GetString(710579);
                    IntroductionOcc.spriteName = "Status_lord";
                    OccIcon.spriteName = "Login_ZS";
                    OccName.spriteName = "Login_ZS2";
                    break;
                }
            case (int)EOCCUPATION.OC_SHAMAN:
                {
                    IntroductionSprite.spriteName = "Login_SM";
                    IntroductionLabel.text = UnitySingleton<DataManager>.Instance.GetString(611117);
                    IntroductionOcc.spriteName = "Status_shaman";
                    OccIcon.spriteName = "Login_SM";
                    OccName.spriteName = "Login_SM2";
                    break;
                }

        }
        IntroductionSprite.MakePixelPerfect();
    }
    /// <summary>
    /// Coroutine that waits for AssetManager to download the texture named str, assigns it to the
    /// texture widget, then unloads the asset entry.
    /// </summary>
    IEnumerator ShowTexture(string str)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(str, AssetType.Texture));
        Texture map = (UnitySingleton<AssetManager>.Instance.GetResource(str, AssetType.Texture) as Texture);

        texture.mainTexture = map;
        map = null;

        UnitySingleton<AssetManager>.Instance.Unload(str, AssetType.Texture);
    }
    //随机取名
    private void GetRandomName()
    {
        // The name is picked by pd.Sex, so Sex must be set before this is called, as RandomInfo
        // does.
        string name = UnitySingleton<DataManager>.Instance.GetName(pd.Sex);
        inputName.value = name;
    }

    public override void Show()
    {
        base.Show();

        CurModelid = 0;
        #region 创建角色选职业
        UnitySingleton<UIManager>.Instance.ShowServerWait();

        labServer.text = UnitySingleton<GameApp>.Instance.ChoseServerInfo.name;
        // Each Show starts over: pd is replaced, and RandomInfo then restores the default
        // Berserker choice, a random name and the matching model.
        pd = new PlayerDisplay();
        RandomInfo();
        #endregion

        UnitySingleton<UIManager>.Instance.AddLoginKey();
        UnitySingleton<NetManager>.Instance.StartShowDelayTime();
    }
    private void RandomInfo()//随机取名前的预制
    {
        // These defaults match the Choose1 branch of Onclick: model 5004 and Berserker, with Sex
        // 2. Choose1.value is set so the toggle group shows the first button as selected.
        pd.ModelId = 5004;
        pd.Sex = 2;

        Choose1.value = true;

        pd.Occupation = (int)EOCCUPATION.OC_BERSERKER;

        GetRandomName();
        SelectProfession((int)EOCCUPATION.OC_BERSERKER);
        UnitySingleton<UIManager>.Instance.ChangeModel(pd, true);

    }

    public override void Hide()
    {
        // Removes the displayed character model before the window itself is hidden.
        UnitySingleton<UIManager>.Instance.DestroyCharacter();

        base.Hide();
    }

    private void FixedUpdate()
    {
        // Counts ClickTime down by the physics step while canClick is false; once ClickTime drops
        // below zero it sets canClick and restores 1.5 seconds. Example: with a 0.02-second step
        // this takes about 76 steps.
        if (!canClick)
        {
            ClickTime -= Time.fixedDeltaTime;
            if (ClickTime < 0)
            {
                canClick = true;
                ClickTime = 1.5f;
            }
        }
    }
    /// <summary>
    /// 玩家创建角色或选择角色职业时播放选人界面职业对应语音
    /// </summary>
    /// <param name="occ">具体是什么职业的语音</param>
    private void PlayerSound(int occ)
    {
        // Stops any voice still playing, so switching occupations quickly does not overlap clips.
        if (CheckSound.isPlaying)
        {
            CheckSound.Stop();
        }

        // Resources.Load finds the clip by its path under a Resources folder. The as cast yields
        // null when nothing of that type is found, and in that case nothing is played.
        AudioClip targetSoundPath = null;
        switch (occ)
        {
            case  (int)EOCCUPATION.OC_BERSERKER:
                {
                    targetSoundPath = (Resources.Load("sound/qs_fbzc_begin")) as AudioClip;
                    break;
                }
            case (int)EOCCUPATION.OC_ASSASSIN:
                {
                    targetSoundPath = (Resources.Load("sound/ws_lyfbbegin")) as AudioClip;
                    break;
                }
            case (int)EOCCUPATION.OC_MAGE:
                {
                    targetSoundPath = (Resources.Load("sound/lm_lzpdbegin") as AudioClip);
                    break;
                }
            case (int)EOCCUPATION.OC_MADWARRIOR:
                {
                    targetSoundPath = (Resources.Load("sound/lm_lzpdbegin")) as AudioClip;
                    break;
                }
            case (int)EOCCUPATION.OC_SHAMAN:
                {
                    targetSoundPath = (Resources.Load("sound/lm_lzpdbegin")) as AudioClip;
                    break;
                }
        }

        if (targetSoundPath != (null as AudioClip))
        {
            CheckSound.clip = targetSoundPath;
            CheckSound.Play();
        }
    }
}
