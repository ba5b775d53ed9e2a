using System;
using System.Collections;
using System.Collections.Generic;
using com.game;
using com.game.proto;
#if UNITY_ANDROID && !UNITY_EDITOR
#endif
using Newtonsoft.Json;
using UnityEngine;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
	public string reIp = string.Empty;
	public int reConnetMaxNum = 1;
	public string reName = string.Empty;
	public string rePassword = string.Empty;
    public long TromsmitCoolTime;
    public int ZoneID;
    public int ServerUseID;
    public int ServerID;
    public ushort reSport;

    public bool bReConnet;
    public int reConnetNum;
    public int reType;
	public Dictionary<long, Goods> DropList = new Dictionary<long, Goods>();
    private ReqHeartBeatMessage pingMsg = new ReqHeartBeatMessage();
    private float sendTime = 2f;

    private GameNet gameNet;
    private Queue<CmdInfo> MsgQueue;
    private Queue<CmdInfo> TempMsgQueue;
    private string pstrIP;

    private float HeartbeatTime;
    private const float _HeartbeatTime = 30f;
    private bool bHeartbeat;
    private long pingTime;
    private long beforTime;

    private bool bsend;

    public bool bReturnEnterGameUI;

    public static event Action OurmoneyUpData;

    public static event DataDelegate MymoneyUpData;

    public static event DataDelegate EssenceUpData;

    public static event QuestDataDelegate AddTradeQuest;

    public static event QuestDataDelegate GiveupTradeQuest;

    public static event QuestDataDelegate SucessTradeQuest;

    public static event DragDelegate DragUpData;

    public List<SelectUserInfo> UserList = new List<SelectUserInfo>();

    public bool isFristcomeing;
    private string rechargeInfostr;
    public bool showpay;
    private bool isNewRole;
    private int indexs;
    private bool isbasedata;
    private long LastAddMailTime;
    private int testNum;
    public bool isopen;
    public bool IsHaveHorse;
    private long iPlayerid;
    private bool bcheckorderinfo;
    private ResPlayerAttributeMessage playerfightdata = new ResPlayerAttributeMessage();
    public List<MountCollectionItem> MountCollectList = new List<MountCollectionItem>();
    private string backnomoral = string.Empty;
    private float checkcooltime = 30f;

    public void StartShowDelayTime()
    {
        if (!UnitySingleton<SceneManager>.Instance.isSendPING)
        {
            InvokeRepeating("SendPING", 0.1f, 5.0f);
            UnitySingleton<SceneManager>.Instance.isSendPING = true;
        }
    }

    public void EndShowDelay()
    {
        CancelInvoke("SendPING");
        UnitySingleton<SceneManager>.Instance.isSendPING = false;
    }

    long endmsgtime;
    int endmsgid;

    private void SendPING()
    {
        pingMsg.dwTime = UnitySingleton<GameApp>.Instance.ServerTime;
        pingTime = UnitySingleton<GameApp>.Instance.ServerTime;
        bHeartbeat = true;
        if (GetGameNet().IsConnect())
        {
            GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(pingMsg, (int) pingMsg.msgID));
        }
        else
        {
            UnitySingleton<NetManager>.Instance.OnOffline();
        }
    }

    private void PingMsg(CmdInfo cmd)
    {
        ResHeartBeatMessage param = ProtobufSerializer.Instance.protobufDeserToObject<ResHeartBeatMessage>(cmd.body);
        bHeartbeat = false;
        UnitySingleton<GameApp>.Instance.servertimeSQ = param.sendTo;
        GameApp.TimePing = UnitySingleton<GameApp>.Instance.ServerTime - pingTime;
        UnitySingleton<GameApp>.Instance.ServerTime = param.dwTime;

        NetManager.Instance.SetHeartbeat();
        UnitySingleton<UIManager>.Instance.SetPingSpr();

    }

    public GameNet GetGameNet()
    {
        if (gameNet == null)
        {
          
            Helper.LogError.Invoke("gameNet is null !!! ");
             
        }

        return gameNet;
    }

    public void Quit()
    {
        if (gameNet != null)
        {
            gameNet.Quit();
        }
        EndHeartbeat();
    }

    public void CrossServerQuit()
    {
        if (gameNet != null)
        {
            gameNet.CrossServerQuit();
        }
        EndHeartbeat();
    }
    public void ReConnetQuit()
    {
        if (gameNet != null)
        {
            gameNet.ReConnectQuit();
        }
        EndHeartbeat();
    }

    public bool Init()
    {
        gameNet = new GameNet();

        MsgQueue = new Queue<CmdInfo>();
        TempMsgQueue = new Queue<CmdInfo>();
        return true;
    }

    void FixedUpdate()
    {
        DoMessage();
        DoHeartbeat();
        CheckOrderInfo();
    }
    public void ClearAllMessage()
    {
        MsgQueue.Clear();
    }

    void DoMessage()
    {
        while (MsgQueue.Count > 0)
        {
            OnMessage(DequeueMsg());
        }
    }

    public void OnEnterFight()
    {
        StartCoroutine(DoTempMsg());
    }

    void DoHeartbeat()
    {
        if (!bHeartbeat)
        { return; }

        HeartbeatTime += Time.fixedDeltaTime;
        if (HeartbeatTime > _HeartbeatTime)
        {
            bHeartbeat = false;
            HeartbeatTime = 0;
            OnOffline();
            EndHeartbeat();
        }
    }

    public void OnOffline()
    {

        if (!UnitySingleton<UIManager>.Instance.bShowNetError && !UnitySingleton<NetManager>.Instance.bReConnet)
        {
            if (UnitySingleton<NetManager>.Instance.reConnetNum >= UnitySingleton<NetManager>.Instance.reConnetMaxNum)
            {
                if (!UnitySingleton<UIManager>.Instance.IsLoginScene)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700438);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
                }
            }
            else
            {
                if (UnitySingleton<GameApp>.Instance.NeedPlayMovie)
                {
                    UnitySingleton<GameApp>.Instance.bMovieOffLine = true;
                    return;
                }

                if (!UnitySingleton<UIManager>.Instance.IsLoginScene)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(false, 700438);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
                }
            }
        }

    }

    public void SetHeartbeat()
    {
        HeartbeatTime = 0;
    }

    public void StartHeartbeat()
    {
        HeartbeatTime = 0;
        bHeartbeat = true;
    }

    public void EndHeartbeat()
    {
        HeartbeatTime = 0;
        bHeartbeat = false;
    }

    IEnumerator DoTempMsg()
    {
        while (TempMsgQueue.Count > 0)
        {
            OnMessage(GetTempMsg());
            Helper.LogError.Invoke("on message when loading scene.");
            yield return 1;
        }
    }

    void Update()
    {
        if (bsend)
        {
            sendTime -= Time.deltaTime;
        }

        if (sendTime < 0)
        {
            sendTime = 2;
            bsend = false;
        }
    }

    public void SetSendState()
    {
        bsend = true;
    }

    public bool GetSendState()
    {
        return bsend;
    }



    public void ReConnetTest()
    {
        bReConnet = true;
        reConnetNum += 1;
       UnitySingleton<AllSDKManager>.Instance.LoginOut();
    }


    public CmdInfo DequeueMsg()
    {
        CmdInfo temmsg;

        lock (this)
        {
            temmsg = MsgQueue.Dequeue();
        }

        return temmsg;
    }

    public void EnqueueMsg(CmdInfo msg)
    {
        lock (this)
        {
            MsgQueue.Enqueue(msg);
            if (endmsgid != msg.Cmd * 1000 + msg.Param) {
                endmsgid = msg.Cmd * 1000 + msg.Param;
                endmsgtime = UnitySingleton<GameApp>.Instance.ServerTime;
            }
            else if(UnitySingleton<GameApp>.Instance.ServerTime - endmsgtime < 10) {
                endmsgtime = UnitySingleton<GameApp>.Instance.ServerTime;
            }
        }

    }

    public void SetTempMsg(CmdInfo cmd)
    {
        TempMsgQueue.Enqueue(cmd);
    }

    private CmdInfo GetTempMsg()
    {
        return TempMsgQueue.Dequeue();
    }

    void OnMsgSkillEnd(CmdInfo cmd)
    {
        //成型的技能结束了
    }

    void OnMsgSkillHurt(CmdInfo cmd)
    {
        //技能命中
        ResSkillHurtResultMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResSkillHurtResultMessage>(cmd.body);

        int Lv = 1;
        Role Other = MySingleton<RoleManager>.Instance.GetRole((uint)param.TargetType, param.TargetID);
        Role Caster = MySingleton<RoleManager>.Instance.GetRole((uint)param.CasterType, param.CasterID);
        if (Other == null)
        { return; }

        if (Other.ID != PlayerManager.Instance.GetMainPlayer().ID)
        {
            if (UIManager.Instance.SelectObject == null)
            {
                UIManager.Instance.SelectObject = Other;
                UIManager.Instance.ShowSelectHead();
            }
        }

        StartCoroutine(Other.OnHurt(param.UcDodge, param.HpHurt, param.UcHarmabsorb, param.mitigation));
        
        if (param.drains > 0 &&  Other.ID == PlayerManager.Instance.GetMainPlayer().ID)
        {
            Caster.ShowRecoverInfo(param.drains, Color.green);
        }
        

        if (!SceneManager.Instance.InFightShow)
        {
            if (!Other.bShowModel)
            {
                return;
            }

            if (LocalSetting.SysSetting.HideOtherEffect == true && !Other.isMain)
            {
                return;
            }

        }

        if (param.SkillID == 0)
        {
            Other = null;
            Caster = null;
            return;
        }

        if (Caster != null)
        {
            if (Caster.IsMain)
            {
                DataManager.Instance.ComboNum += 1;
                DataManager.Instance.ComboRefTime = 4.0f;
                UIManager.Instance.UpdateCombo();
            }
        }


        SkillModel bt = DataManager.Instance.GetSkillByID(param.SkillID, Lv); 


        if (bt != null)
        {
            if (param.UcDodge != 1)
            {
                if (bt.Hit_EffectID == 0)
                { return; }
                string soundname = string.Empty;
                soundname = bt.Hit_Sound;
                
                    int cachekey = 0;
                    if (bt.Hit_ETYPE == SkillHit.SKILL_EFFECT_ENUM.ON_SE_SELF_GROUND)
                    {
                        if (Other != null)
                        {
                           
                            StartCoroutine(EffectManager.Instance.PlayerEffect(bt.Hit_EffectID, Other.transform, Other.transform, bt.Hit_LastTime, bt.Hit_bLoop == 1 ? true : false, bt.Hit_Speed, bt.Hit_MaxDistance, Quaternion.identity, soundname, bt.Hit_DelayTime, bt.Hit_Scale));
                            Other = null;
                            Caster = null;
                        }
                    }
                    else
                    {
                        if (Other != null)
                        {
                            
                            StartCoroutine(EffectManager.Instance.PlayerEffect(bt.Hit_EffectID, Other.GetBindPos(bt.Hit_BindPos), bt.Hit_LastTime, bt.Hit_bLoop == 1 ? true : false, Quaternion.identity, soundname, bt.Hit_DelayTime, Other, bt.Hit_IsFollow, 0, bt.Hit_Scale));
                            Other.AddToEffectList(cachekey);
                            Other = null;
                            Caster = null;
                        }
                    }
            }
        }

        bt = null;
        Other = null;
        Caster = null;

    }

    void OnMsgMonsterDead(CmdInfo cmd)
    {
        //怪物死亡
        ResMonsterDieMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResMonsterDieMessage>(cmd.body);
        MySingleton<RoleManager>.Instance.Death(TYPE_ROLE.TYPE_MONSTER, param.monsterId);
        param = null;
    }

    void OnMsgPlayerDead(CmdInfo cmd)
    {
        //玩家死亡
        ResPlayerDieMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResPlayerDieMessage>(cmd.body);
         
        if (param.playerId == PlayerManager.Instance.GetMainPlayer().ID)
        {
            if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA)
            {
                if (param.killerType == 1) {
                    
                    var playerItem = PlayerManager.Instance.GetPlayer(param.killer);
                    if (playerItem) {
                        if (!DataManager.Instance.IsMyFoe(playerItem.ID) && (int) SceneManager.Instance.CurSceneType == 0) {
                            UnitySingleton<NetManager>.Instance.AddRelation(playerItem.DisName, E_NRELATION_TYPE.NRELATION_ENEMY);
                        }
                        UIManager.Instance.ShowDeathTip(1, 25, playerItem.DisName, true, true, param.diamondNum, param.roseNum, cmd);
                    }

                }
                else {
                  if (  SceneManager.Instance.CurSceneType ==SCENETYPE.ROOM_TEAM_ZONE)
                  {
                      UIManager.Instance.ShowOrHideTeamZoneDeatPanel(true);
                  }
                  else
                  UIManager.Instance.ShowDeathTip(2, 25, string.Empty, true, true, param.diamondNum, param.roseNum, cmd);

                }

                UIManager.Instance.HideCheckInfo();
            }
        }


        Player theplayer = PlayerManager.Instance.GetPlayer(param.playerId);

        if (theplayer != null)
        {
            string name = string.Empty;
            if (theplayer.byOccupation == Convert.ToInt32(OccupationName.OCCUPATIONQIANGSHI))
            {
                name = "qs_death";
            }
            else if (theplayer.byOccupation == Convert.ToInt32(OccupationName.OCCUPATIONWUSHI))
            {
                name = "ws_death";
            }
            else if (theplayer.byOccupation == Convert.ToInt32(OccupationName.OCCUPATIONJUNMENG))
            {
                name = "lm_death";
            }
            else if (theplayer.byOccupation == Convert.ToInt32(OccupationName.OCCUPATIONYOUXIA))
            {
                name = "zs_death";
            }
            else if (theplayer.byOccupation == Convert.ToInt32(OccupationName.OCCUPATIONGONGJINGSHOU))
            {
                name = "sm_death";
            }
            

           UnitySingleton<SoundManager>.Instance.PlaySoundForce(name);

        }
       

        MySingleton<RoleManager>.Instance.Death(TYPE_ROLE.TYPE_PLAYER, param.playerId);
        param = null;
        
    }


    void OnSkillUsedFail(CmdInfo cmd)
    {
        //使用技能失败
        ResBeginSkillFailMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResBeginSkillFailMessage>(cmd.body);

        if (param.CasterType == TYPE_ROLE.TYPE_MONSTER)
        {
            Monster Caster = UnitySingleton<MonsterManager>.Instance.GetMonster(param.CasterID);
            if (Caster != null)
                Caster.StopMove(Caster.transform.position);
        }
        else if(param.CasterType == TYPE_ROLE.TYPE_PLAYER)
        {
            Player Caster = UnitySingleton<PlayerManager>.Instance.GetPlayer(param.CasterID);
            if (Caster != null)
                Caster.StopAutoMove();
        }

       
    }


    void OnAddBuff(CmdInfo cmd)
    {
        ResAddBuffMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResAddBuffMessage>(cmd.body);
        if (MySingleton<RoleManager>.Instance.HasRole((uint)param.personType, param.personId))
        {
               Role role = MySingleton<RoleManager>.Instance.GetRole((uint)param.personType, param.personId);
               role.ServerFightState = param.fightState;
                UnitySingleton<BuffManager>.Instance.AddBuff(role, new BasicBuff(param.buff.buffId, param.buff.modelId, param.buff.bufflv, param.buff.remain,param.buff.value,param.buff.changeModel));
                if (param.buff.changeModel != 0)
                {
                    ChangeModel(param.buff.changeModel, role);
                }
        }
        else
        {
            Helper.LogWarning.Invoke("Not found this role OnBuffAdd.");
        }
    }

    void ChangeModel(int modelid,Role role)
    {
        if (role != null)
        {
            if (role.GraphicsID == modelid && role.GraphicsID != 0)
            {return;}

            role.GraphicsID = modelid;

            if (modelid != 0)
            {
                role.ChangeModelByMsg(modelid);
            }
            else
            {
                role.ChangeModelByMsg(role.ModelID);
                role.CheckIsAlive();
            }
           

            if (role.IsMain)
            {
                if (modelid != 0)
                {
                    UIManager.Instance.SetBSilence(false);
                }
                else
                {
                    UIManager.Instance.SetBSilence(true);
                }
            }
        }
    }

    void OnChangeBuff(CmdInfo cmd)
    { 
        ResChangeBuffMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResChangeBuffMessage>(cmd.body);
        if (MySingleton<RoleManager>.Instance.HasRole((uint)param.personType, param.personId))
        {
            Role role = MySingleton<RoleManager>.Instance.GetRole((uint)param.personType, param.personId);
            role.ServerFightState = param.fightState;
            UnitySingleton<BuffManager>.Instance.AddBuff(role, new BasicBuff(param.buff.buffId, param.buff.modelId, param.buff.bufflv, param.buff.remain, param.buff.value,param.buff.changeModel));
        }
        else
        {
            Helper.LogWarning.Invoke("Not found this role OnBuffAdd.");
        }
    }

    void OnRemoveBuff(CmdInfo cmd)
    {
        ResRemoveBuffMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResRemoveBuffMessage>(cmd.body);
        if (MySingleton<RoleManager>.Instance.HasRole((uint)param.personType, param.personId))
        {
            Role role = MySingleton<RoleManager>.Instance.GetRole((uint)param.personType, param.personId);

            if (role == null)
            {
                return;
            }
            role.ServerFightState = param.fightState;
            BasicBuff bb = UnitySingleton<BuffManager>.Instance.GetBasicBuffByOnly(role.ID, param.buffId);
            if (bb != null)
            {
                if (bb.changemode != 0)
                {
                    ChangeModel(0, role);
                }
            }

            bb = null;
            
            UnitySingleton<BuffManager>.Instance.DeleteBuff(param.personId, param.buffId);
        }
        else
        {
            Helper.LogWarning.Invoke("Not found this role OnBuffDel.");
        }
    }

    void OnSkillUsed(CmdInfo cmd)
    {
         
        ResBeginSkillMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResBeginSkillMessage>(cmd.body);

        int Lv = 1;

        if (param.CasterType == TYPE_ROLE.TYPE_MONSTER)
        {
            Monster Caster = UnitySingleton<MonsterManager>.Instance.GetMonster(param.CasterID);
            if(Caster != null && !Caster.IsAlive && Caster.wMp > 0)
            {
                Caster.SetIsAlive(true);
            }

            if (null != Caster)
            {
                Caster.StopMove();
                if (param.TargetID == 0)
                {
                    Caster.PlaySkill(param.SkillID, Lv, new Vector3(param.x, 0, param.y));
                }
                else
                {
                    Caster.PlaySkill(param.SkillID, Lv, param.TargetID, param.TargetType);
                }
            } 
        }
        else if(param.CasterType == TYPE_ROLE.TYPE_PLAYER)
        {
            Player Caster = UnitySingleton<PlayerManager>.Instance.GetPlayer(param.CasterID);
            if (Caster != null)
            {
                if (param.TargetID == 0)
                {
                    Caster.PlaySkill(param.SkillID, Lv, new Vector3(param.x, 0, param.y));
                }
                else
                {
                    Caster.PlaySkill(param.SkillID, Lv, param.TargetID, param.TargetType);
                }

                if (param.CasterID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
                {
                    if (UnitySingleton<DataManager>.Instance.GetSkillByID(param.SkillID, Lv).Skill_Job != 0)
                    {
                         
                            UnitySingleton<DataManager>.Instance.UpdateSkillUseTime(param.SkillUseTime, param.SkillID);
                            UnitySingleton<UIManager>.Instance.SetSkillTime(param.SkillUseTime,param.SkillID);
                            Helper.LogError.Invoke("技能施法时间:" + param.SkillUseTime);
                    }
                    
                }

                if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
                {
                    if (param.CasterID != UnitySingleton<PlayerManager>.Instance.GetMainUserID())
                    {
                        RobotRole rb = Caster.transform.GetComponent<RobotRole>();
                        if (rb != null)
                        {
                            rb.UpdateSkillUseTime(param.SkillUseTime, param.SkillID);
                        }
                    }
                }
                

                if (Caster.IsMain)
                {//公共CD时间的对像
                    SkillModel bt = UnitySingleton<DataManager>.Instance.GetSkillByID(param.SkillID, Lv);
                    UnitySingleton<DataManager>.Instance.PublicCDTime = bt.Public_CD;
                    Caster.SetSkillTraget();
                }
            }
        }

        if (param.CasterType == TYPE_ROLE.TYPE_MONSTER && param.TargetID == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID)
        {
            if (UnitySingleton<UIManager>.Instance.SelectObject == null)
            {
                Role Caster = MySingleton<RoleManager>.Instance.GetRole((uint)param.CasterType, param.CasterID);
                UnitySingleton<UIManager>.Instance.OnSelectObj(Caster);
            }
        }
        
    }

   
    /// <summary>
    /// 收到TOKEN验证返回
    /// </summary> 
    /// <param name="cmd"></param>
    public void OnLoginTOkenMes(CmdInfo cmd)
    {
        switch (cmd.Param)
        {
            case 103:
                {
                    GetUserInfo(cmd.body);
                }
                break;
            case 106:
                {
                    OnResNeedRenameMessage(cmd);
                }
                break;
            case 117:
                {
                    OnResRenameMessage(cmd);
                }
                break;
            case 118:
                {
                    OnServrHeartbeat(cmd);
                }
                break;
        }
    }

    void OnServrHeartbeat(CmdInfo cmd)
    {
        ResHeartbeatUUIDMessage msg = ProtobufSerializer.GetInstance().protobufDeserToObject<ResHeartbeatUUIDMessage>(cmd.body);

        UnitySingleton<GameApp>.Instance.ReConnetUuid = msg.uuid;
    }
    

    /// <summary>
    /// 登陆回馈消息
    /// </summary>
    /// <param name="cmd"></param>
    public void OnLoginMessage(CmdInfo cmd)
    {
        switch (cmd.Param)
        {

            case 107:
                {
                    OnEnterScene(cmd);
                    break;
                }
            
            case 102:
                {
                    ShowCreatRoleErr(cmd);
                    break;
                }
            case 109:
                {
                    var obj = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCheckNameMessage>(cmd.body); Helper.LogWarning.Invoke("nameCheck.err_code:" + obj.err_code);
                    switch (obj.err_code)
                    {
                        case NAMECHECK.NAMECHECK_NOT_ERR:
                            UIManager.Instance.CreateRoleToServer();
                            break;
                        case NAMECHECK.NAMECHECK_ERR_LEN:
                            UIManager.Instance.CreateTip(true, 700269);
                            UIManager.Instance.ShowServerWait(false);
                            break;
                        case NAMECHECK.NAMECHECK_ERR_REPEAT:
                            UIManager.Instance.CreateTip(true, 700051);
                            UIManager.Instance.ShowServerWait(false);
                            break;
                        case NAMECHECK.NAMECHECK_ERR_SENSITIVE:
                            UIManager.Instance.CreateTip(true, 700053);
                            UIManager.Instance.ShowServerWait(false);
                            break;
                        case NAMECHECK.NAMECHECK_ERR_ILLEGAL:
                            UIManager.Instance.CreateTip(true, 720134);
                            UIManager.Instance.ShowServerWait(false);
                            break;
                    }

                    break;
                }
            case 110:
                {
                    PingMsg(cmd);
                    break;
                }
            case 111:
                {
                    TimeTimerUser(cmd);
                    break;
                }
            case 112:
                {
                    OnResDeletePlayer(cmd);
                    break;
                }
        }
    }

    private void ShowCreatRoleErr(CmdInfo cmd)
    {
        ResCreateCharacterFailedMessage param = ProtobufSerializer.GetInstance().protobufDeserToObject<ResCreateCharacterFailedMessage>(cmd.body);
        Helper.LogError.Invoke("nameCheck.err_code:" + param.reason);

        switch (param.reason)
        {
            case ServerRespone.FAILED_NICKNAME_EMPTY:  //没有输入角色
                UIManager.Instance.CreateTip(true, 720128);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_TOOLONG:
                UIManager.Instance.CreateTip(true, 720129);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_TOOSHORT:
                UIManager.Instance.CreateTip(true, 720130);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_HAVESENSITIVEWORD:
                UIManager.Instance.CreateTip(true, 720131);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_CONFIRM_SENSITIVEWORD:
                UIManager.Instance.CreateTip(true, 720132);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_HAVEILLEGAL:
                UIManager.Instance.CreateTip(true, 720133);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_REPEAT:
                UIManager.Instance.CreateTip(true, 720134);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_TOOLONGCHAR:
                UIManager.Instance.CreateTip(true, 720135);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_NICKNAME_TOOSHORTCHAR:
                UIManager.Instance.CreateTip(true, 720136);
                UIManager.Instance.ShowServerWait(false);
                break;
            case ServerRespone.FAILED_CHARACTER_COUNTFULL:
                UIManager.Instance.CreateTip(true, 720137);
                UIManager.Instance.ShowServerWait(false);
                break;
        }

        UIManager.Instance.ShowServerWait(false);
    }






    public void UpUserInfo()
    {
        for (int i = 0; i < UserList.Count; i++)
        {
            if (UserList[i].CharID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            {
                UserList[i].Level = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel;
                UserList[i].modelID = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ModelID;
                UserList[i].CharEquip.CharEuipID[10] = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetCurEquip().CharEuipID[10];		 
            }
        }
    }

    //选择服务器返回的登陆信息
    public void OnGameServerInfo(string gameServerIP, int port, string token, long userID, string username)
    {
        isNewRole = false;
        StartCoroutine(Login(gameServerIP, port, token, userID, username));
    }

    public void ReConnetSocket()
    {
        StartCoroutine(_ReConnetSocket());
    }

    IEnumerator _ReConnetSocket()
    {
        Helper.LogError.Invoke("开始重新链接服务器");
        yield return new WaitForSeconds(1.0f);
        bReConnet = true;
        gameNet.Connect(Helper.WWWToIP(UnitySingleton<GameApp>.Instance.ChoseServerInfo.ip.ToString()), UnitySingleton<GameApp>.Instance.ChoseServerInfo.port);

        while (gameNet.IsConnecting)
        {
            yield return 0;
        }
        if (gameNet.State == NetState.Connected)
        {
            yield return new WaitForSeconds(2.0f);
            ReqReLoginMessage login = new ReqReLoginMessage();
            login.playerid = PlayerManager.Instance.GetMainUserID();
            login.uuid = UnitySingleton<GameApp>.Instance.ReConnetUuid;

          
            byte[] buffer = ProtobufSerializer.GetInstance().ProtobufSerToBytes(login, (int)login.msgID);
            gameNet.Send(buffer);
            UnitySingleton<GameApp>.Instance.isCrossServerNow = false;
            Helper.LogError.Invoke("链接成功");
        }
        else
        {
            UnitySingleton<UIManager>.Instance.CreateTip(true, 700270);
            Helper.LogError.Invoke("连接失败，请检查网络.");
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        }

    }

    public void SendLearnSkill(int skillID)
    {
        ReqLearnSkillMessage learn = new ReqLearnSkillMessage();
        learn.SkillID = skillID;
  
        GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(learn, (int)learn.msgID));
    
    }
}
