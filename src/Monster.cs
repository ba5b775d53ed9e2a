/*
 * Builds the client-side monster or NPC actor from a server record and drives it on every physics
 * step. SetBaseInfo copies the record and looks up the static MonsterBase entry. Init must then
 * run before FixedUpdate does any work, and CreateModel builds the head UI, collider and facing
 * from what SetBaseInfo stored. Server messages reach AutotoMoveByMsg, MoveByMsg, SetUpdatePos and
 * StopMove, which set the flags and targets that UpdatePathMove and UpdatePos consume in
 * FixedUpdate. Death returns the model to the pool and resets those flags. The file also holds
 * small record classes for rewards, effects, duels, skill results, trade wars, skill cooldowns and
 * mount illusions.
 */
using com.game;
using com.game.proto;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 怪物实例
/// 继承场景物件类 实现怪物独有特性
/// 八大行走的怪物也在此实现
/// </summary>
public class Monster : Role
{
    /// <summary>
    /// ServerType comes from the record's type field, while m_MonsterType comes from the mtype
    /// argument of SetBaseInfo; the two are set independently.
    /// </summary>
    public int ServerType = 1;
    public uint m_MonsterType;
    public byte canAttactBySelf;
    public int IndexID;
    public MonsterBase Baseinfo;
    public int WeaponID;
    public int WeaponLevel;
    public int MonsterOCc;
    public long belongPlayerID;
    public bool BMoive;
    /// <summary>
    /// Set only by Init and cleared by ResValue; FixedUpdate does nothing while it is false.
    /// </summary>
    bool bInit;
    

    //自动行走
    NavMeshPath path;
    /// <summary>
    /// curAutoPoint, nextPoint and path belong to the NavMesh route built by SetMoveEndPoint and
    /// stepped by NextPoint, while endPoint, PathPoint and NextPath hold the server-sent route
    /// walked by UpdatePathMove.
    /// </summary>
    Vector3 curAutoPoint = Vector3.zero;
    Vector3 endPoint = Vector3.zero;
    /// <summary>
    /// True while UpdatePos glides toward tempPos. SetUpdatePos sets it, and it is cleared on
    /// arrival, on a new server route or by ResValue.
    /// </summary>
    bool bUpdatePos = false;
    Vector3 tempPos = Vector3.zero;
    Vector3[] PathPoint;
    int NextPath = 0;
    int nextPoint = 0;

    bool bChangeRoation = false;
    /// <summary>
    /// The dynamic block description is kept so that ChangeBlock can reapply it later using the
    /// current m_wState.
    /// </summary>
    public string blockStr = string.Empty;
    /// <summary>
    /// Seconds left until the next idle talk line; it starts at Baseinfo.IntervalTime and CheckTalk
    /// counts it down.
    /// </summary>
    float talktime = 0f;
    int talkstrid = 0;
    /// <summary>
    /// 怪物初始化信息
    /// </summary>
    public void SetBaseInfo(MonsterAttribute data,int mtype)
    {
        //数据
        Type = OBJECT_TYPE.NTYPE_MONSTER;
        this.ServerType = data.type;
        ID = data.id;   //怪物真实ID
        this.belongPlayerID = data.ownerID;
        IndexID = data.modelId; //索引ID

        // Baseinfo stays null when no static entry exists for the model id; most later steps check
        // for this and fall back to defaults or an empty name.
        Baseinfo = UnitySingleton<DataManager>.Instance.GetMonster(IndexID);//获取怪物静态数据
        if (Baseinfo != null)
        {
            OrgName = Baseinfo.Name;
            talktime = Baseinfo.IntervalTime;
        }
        m_fPosX = data.m_fPosX;
        m_fPosZ = data.m_fPosZ;

        if (!string.IsNullOrEmpty(data.npcRes))
        {
            // npcRes is read as at least four underscore-separated integers: model id, MonsterOCc,
            // weapon id and weapon level, in that order. For "1001_2_30_5" this gives ModelID
            // 1001, MonsterOCc 2, WeaponID 30 and WeaponLevel 5. With fewer than four parts none
            // of these fields is touched; a part that fails to parse sets its field to 0 through
            // TryParse and logs the monster name.
            string[] strs = data.npcRes.Split('_');
            if (strs.Length >= 4)
            {
                if (!int.TryParse(strs[0], out ModelID))
                {
                    Helper.LogError("怪物解码错误 "+data.MonsertName);
                }
                if (!int.TryParse(strs[1], out MonsterOCc))
                {
                    Helper.LogError("怪物解码错误 " + data.MonsertName);
                }
                if (!int.TryParse(strs[2], out WeaponID))
                {
                    Helper.LogError("怪物解码错误 " + data.MonsertName);
                }
                if (!int.TryParse(strs[3], out WeaponLevel))
                {
                    Helper.LogError("怪物解码错误 " + data.MonsertName);
                }
            }
        }

        // Both direction fields start from the raw angle. For mtype 2 with a nonzero direction
        // vector, m_lDir is replaced by the radian value from Helper.GetRadian and the vector is
        // kept for CreateModel. m_lAngle keeps the raw angle, which is used when a path ends with
        // bChangeRoation set.
        m_lDir = data.angle;
        m_lAngle = data.angle;
        //攻击
        if (mtype == 3)
        {//npc 传过来的朝向是360度的
            m_lDir = data.angle;
        }
        else if (mtype == 2)
        {//怪物
            if (data.dirX != 0 || data.dirZ != 0)
            {
                m_lDir = Helper.GetRadian(data.dirX, data.dirZ);//通过方向算出弧度

                m_lDirX = data.dirX;
                m_lDirZ = data.dirZ;
            }
        }
        Speed = data.m_fSpeed;

        m_wState = data.m_wState;

        byLevel = (byte)data.nLevel;

        wHp = (uint)data.wHp;
        // Liveness comes only from the current HP: 1 or more means alive.
        if (wHp >= 1)
        {
            SetIsAlive(true);
        }
        else
        {
            SetIsAlive(false);
        }

        maxHp = (uint)data.maxHp;

        m_MonsterType = (uint)mtype;

        m_btCountry = (byte)data.m_btCamp;

        canAttactBySelf = (byte)data.canAttactBySelf;

        //Buffs
        for (int i = 0; i < data.buffs.Count; i++)
        {
            // Each server buff is registered with BuffManager. A buff with a nonzero changeModel
            // overrides GraphicsID, so when several buffs have one, the last in the list wins.
            long buffID = data.buffs[i].buffId;
            int level = data.buffs[i].bufflv;
            int moid = data.buffs[i].modelId;
            int remain = data.buffs[i].remain;
            BasicBuff nbuff = new BasicBuff(buffID, moid, level, remain, data.buffs[i].value, data.buffs[i].changeModel);
            if (data.buffs[i].changeModel != 0)
            {
                GraphicsID = data.buffs[i].changeModel;
            }
           
            UnitySingleton<BuffManager>.Instance.AddBuff(this,nbuff);
            // The birth action check is skipped for a creature with no static data.
            if (Baseinfo != null && Baseinfo.BirthActionTime != 0)
            {//播放出生动作
                BuffData buffdata = UnitySingleton<DataManager>.Instance.GetBuffDataByLv(nbuff.ModelID, nbuff.Level);
                // The birth effect plays only while the buff's remaining time is still ahead of
                // the server clock; bCanPlayBirth then lets SetBirthActionTime play the birth
                // animation.
                if (buffdata != null && buffdata.BirthBuff ==1 && nbuff.remaindertime - UnitySingleton<GameApp>.Instance.ServerTime > 0)
                {
                    bCanPlayBirth = true;
                    Vector3 startposition = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(m_fPosX, m_fPosZ);
                    UnitySingleton<EffectManager>.Instance.PlaySimplePoint(buffdata.skillEffect.EffectID, startposition, buffdata.skillEffect.LastTime, true);//出生特效

                }
            }
            nbuff = null;
        }

        fScale = 1.0f;
        //缩放系数
        if (Baseinfo != null)
        {
            fScale = Baseinfo.fScale;
        }
        else
        {
            Helper.LogError("找不到怪物 " + OrgName +" id:"+IndexID);
        }

        // A table scale of 0 is treated as 1, so the collider and head offset in CreateModel never
        // shrink to nothing.
        if (fScale == 0)
            fScale = 1.0f;

        //名称 称谓
        bool bOwner = !string.IsNullOrEmpty(data.strMasterName);
        // With an owner name, the display name is string 700056 formatted with the owner and the
        // table name. Without one, a name sent by the server wins over the table name. With no
        // table entry, the name is empty.
        string strOwner = "";
        if (bOwner)
        {
            strOwner = data.strMasterName;
            if (Baseinfo != null)
            {
                DisName = string.Format(UnitySingleton<DataManager>.Instance.GetString(700056), strOwner, UnitySingleton<DataManager>.Instance.GetString(Baseinfo.nDisName));
            }
            else
            {
                DisName = "";
            }
        }
        else if (Baseinfo != null)
        {
            if (string.IsNullOrEmpty(data.MonsertName))
                DisName = UnitySingleton<DataManager>.Instance.GetString(Baseinfo.nDisName);
            else
                DisName = data.MonsertName;
        }
        else
        {
            DisName = "";
        }

        // Server-sent dynamic blocks are applied to the scene at once, and m_wState is overwritten
        // to mirror the usefull flag (1 when true, 0 when false), so a later ChangeBlock call
        // reapplies the same state.
        if (!string.IsNullOrEmpty(data.dynaBlocks))
        {
            blockStr = data.dynaBlocks;
            UnitySingleton<SceneManager>.Instance.ChangeBlock(data.dynaBlocks, data.usefull);
            if (data.usefull)
            {
                m_wState = 1;
            }
            else
            {
                m_wState = 0;
            }
        }
        data = null;
    }

    /// <summary>
    /// 设置障碍点
    /// </summary>
    public void ChangeBlock()
    {
        // Does nothing without a stored block string; otherwise an m_wState of 1 switches the
        // blocks on and any other value switches them off.
        if (!string.IsNullOrEmpty(blockStr))
        {
            UnitySingleton<SceneManager>.Instance.ChangeBlock(blockStr, this.m_wState == 1 ? true : false);
        }
    }

    /// <summary>
    /// Must be called before the monster updates: it sets bInit, which FixedUpdate requires, and
    /// creates the NavMeshPath that SetMoveEndPoint fills.
    /// </summary>
    public void Init(Int64 id)
    {
        base.Init(id, OBJECT_TYPE.NTYPE_MONSTER);
        bInit = true;
        path = new NavMeshPath();
    }

    /// <summary>
    /// 根据服务器返回的路径自动行走
    /// </summary>
    public void AutotoMoveByMsg(Vector3 Startpos, Vector3 tragetpos)
    {
        // A drift of more than 2 units from the server start position is corrected by teleporting;
        // smaller gaps are left for the walk to absorb.
        if (Vector3.Distance(transform.position, Startpos) > 2)
        {
            transform.position = Startpos;
        }
        bAutoMove = true;
        endPoint = tragetpos;
        bUpdatePos = false;
        // Clearing PathPoint makes UpdatePathMove stop once this single target is reached.
        PathPoint = null;
        NextPath = 0;
    }
    /// <summary>
    /// 怪物按照路径点走
    /// </summary>
    public void MoveByMsg(Vector3 startpos, Vector3[] paths)
    {
        if (Vector3.Distance(transform.position, startpos) > 2)
        {
            transform.position = startpos;
        }
        bAutoMove = true;
        bUpdatePos = false;
        PathPoint = paths;
        NextPath = 0;
        // endPoint starts at the first point while NextPath stays 0, so paths must hold at least
        // one element or the indexing throws.
        endPoint = paths[NextPath];
    }


    /// <summary>
    /// 设置自动移动终点
    /// </summary>
    /// <param name="v"></param>
    private bool SetMoveEndPoint(Vector3 v)
    {
        // Area mask 255 allows the first eight NavMesh area types. When the calculation fails, the
        // current route and endPoint stay as they were.
        bool isok = NavMesh.CalculatePath(transform.position, v, 255, path);
        if (isok)
        {
            bAutoMove = true;
            endPoint = v;
            nextPoint = 0;
        }
        return isok;
    }

    /// <summary>
    /// 显示npcIcon
    /// </summary>
    public void ShowNpcIcon()
    {
        if (HUDInfo != null)
        {
            // A quest-driven tag from QuestManager takes priority; the table FunctionTag is used
            // only when the quest lookup returns -1 and the table value is nonzero.
            int functag = UnitySingleton<QuestManager>.Instance.GetNPCQuestShow(OrgName);
            string addstr = string.Empty;
            if (Baseinfo != null)
            {
                addstr = UnitySingleton<DataManager>.Instance.GetString(Baseinfo.CampName);
                if (Baseinfo.FunctionTag != 0 && functag == -1)
                {
                    functag = Baseinfo.FunctionTag;
                }
            }
            // Only function-type monsters keep a tag; every other type is sent 0, while the camp
            // name text is passed either way.
            if (m_MonsterType == (uint)MONSTERTYPE.EEMTYPE_FUNCTION)
            {

            }
            else
            {
                functag = 0;
            }
            HUDInfo.ShowNpcIcon(functag,addstr);
        }
    }
    private void NextPoint()
    {
        if (bAutoMove)
        {
            // Steps to the corner after nextPoint in the computed NavMesh path, or to endPoint
            // once no further corner exists.
            if (path.corners.Length > nextPoint + 1)
            {
                curAutoPoint = path.corners[nextPoint + 1];
            }
            else
            {
                curAutoPoint = endPoint;
            }
        }
    }

    /// <summary>
    /// When true, a monster that finishes a server route turns to face m_lAngle.
    /// </summary>
    public void SetBRoation(bool bchange)
    {
        bChangeRoation = bchange;
    }

    /// <summary>
    /// 怪物行走
    /// </summary>
    void UpdatePathMove()
    {
        if (!IsAlive)
            return;
        if (bAutoMove)
        {
            if (!bUpdatePos)
            {
                // A true result from MoveTo loads the next server point and advances NextPath.
                // Once PathPoint is absent or used up, movement stops and endPoint is zeroed; if
                // bChangeRoation is set, the facing is then reset from m_lAngle as degrees.
                bool isOK = moveController.MoveTo(endPoint);
                if (isOK)
                {
                    if (PathPoint != null && NextPath < PathPoint.Length)
                    {
                        endPoint = PathPoint[NextPath];
                        NextPath++;
                    }
                    else
                    {
                        //停止移动
                        moveController.StopMove();
                        bAutoMove = false;
                        endPoint = Vector3.zero; 
                        if (bChangeRoation)
                        {
                            this.SetLocalRotation(Quaternion.Euler(0, this.m_lAngle, 0)*Vector3.forward);
                        }
                        
                    }
                }
            }
        }
    }



    /// <summary>
    /// 怪物死亡
    /// </summary>
    public   void Death()
    {
        _death();
    }

    void _death()
    {
        base.Death();
        // The pool key is "M_" plus model when WeaponID is 0, and "P_" plus model otherwise.
        if (WeaponID == 0)
        {
            UnitySingleton<PoolManager>.Instance.BackPool("M_" + model, MainModel);
        }
        else
        {
            UnitySingleton<PoolManager>.Instance.BackPool("P_" + model, MainModel);
        }
      
        // ResValue clears bActive and bInit, so FixedUpdate stops before the object is destroyed.
        ResValue();
        
        // While GetBCreatiing reports true, destruction is delayed by one second instead of
        // happening at once.
        if (!GetBCreatiing())
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            GameObject.Destroy(gameObject, 1.0f);
        }
    }

    void CheckTalk()
    {
        if (Baseinfo != null && Baseinfo.bTalk==1)
        {
            // Counts down by the fixed step because it runs from FixedUpdate. Integer Random.Range
            // excludes its upper bound, so EndStrID itself is never chosen: with StartStrID 10 and
            // EndStrID 13, the line is 10, 11 or 12.
            talktime -= Time.fixedDeltaTime;
            if (talktime <= 0)
            {
                talktime = Baseinfo.IntervalTime;
                talkstrid = UnityEngine.Random.Range(Baseinfo.StartStrID, Baseinfo.EndStrID);
                OnTalk(talkstrid);
            }
        }
    }

    void FixedUpdate()
    {
        // Nothing runs until Init has set bInit and the object is active. The steps then run in
        // this order: move along the route, talk, glide toward a server position, update skill
        // waiting.
        if (!bActive||!bInit) return;
        UpdatePathMove();
        CheckTalk();
        UpdatePos();
        UpdateSkillWait();
    }

    /// <summary>
    /// Puts the monster into a dead, inactive state: flags cleared, animator cleared, movement
    /// stopped and endPoint zeroed.
    /// </summary>
    private void ResValue()
    {
        bActive = false;
        bInit = false;
        bUpdatePos = false;
        if (animator != null)
            animator.Clear();
        existMainModel = false;
        bAutoMove = false;
        SetIsAlive(false);
        if (moveController != null)
            moveController.StopMove();
        endPoint = Vector3.zero;
    }

    private bool BBirthActhion= false;
    bool bCanPlayBirth = false;

    public IEnumerator SetBirthActionTime()
    {
        // Because && binds tighter than ||, the coroutine quits when there is no table entry, when
        // the birth time is 0, or when no birth buff was seen and ID is above 1000. An ID of 1000
        // or less plays the birth action even without the buff.
        if (Baseinfo == null || Baseinfo.BirthActionTime == 0 || !bCanPlayBirth&&ID>1000)
            yield break;
        // BBirthActhion keeps UpdateAnimaton from overriding action 3002 for BirthActionTime
        // seconds.
        BBirthActhion = true;
        PlayAction(3002);
        yield return new WaitForSeconds(Baseinfo.BirthActionTime);
        BBirthActhion = false;
        bCanPlayBirth = false;
    }

    protected override void UpdateAnimaton()
    {
        if (bInitEnd)
        {
            if (Baseinfo == null) return;
            // The move value is left alone during attacks, movies, skills that don't move and the
            // birth action, and is set only for type 2 or table CanMove 1. Otherwise auto-walk
            // forces a value of 1, and any other movement uses the controller's actual speed.
            if (bAttack ||BMoive)
                return;
            if (m_MonsterType == 2 || Baseinfo.CanMove == 1)
            {
                if (!bSkillDo || bSkillMove)
                {
                    if (!bMovie && !BBirthActhion)
                    {
                        if (bAutoMove)
                        {
                            animator.SetMove(1);
                        }
                        else
                        {
                            animator.SetMove(moveController.GetRealMove().magnitude);
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// 中断自动行走
    /// </summary>
    public void StopMove()
    {
        moveController.StopMove();
        bAutoMove = false;
    }

    public void SetMonsterOwner(string ownerName,long ownerID)
    {
        // A creature with no static data gets no formatted title. An empty owner name clears the
        // title after any formatted title is set.
        if (Baseinfo != null && Baseinfo.ClientType == 2)
        {
            UpdateTittleShow(string.Format(UnitySingleton<DataManager>.Instance.GetString(720279), ownerName));
        }
        if (string.IsNullOrEmpty(ownerName))
        {
            UpdateTittleShow("");
        }
        belongPlayerID = ownerID;
    }
    /// <summary>
    /// 停止移动同时设置坐标
    /// </summary>
    public void StopMove(Vector3 pos)
    {
        // Within 2 units the monster glides to pos through SetUpdatePos and UpdatePos; farther
        // away it is placed there directly. Both branches stop movement and zero endPoint.
        if (Vector3.Distance(pos, transform.position) < 2)
        {
            SetUpdatePos(pos,0);
            moveController.StopMove();
            bAutoMove = false;
            endPoint = Vector3.zero;
            return;
        }
        moveController.StopMove();
        bAutoMove = false;
        endPoint = Vector3.zero;
        SetPosition(pos);
    }
    /// <summary>
    /// 更新位置
    /// </summary>
    void UpdatePos()
    {
        if (!bUpdatePos||!IsAlive)
            return;
        // Only x and z are chased, since y is copied from the current position. Each step covers
        // half the remaining gap, so a 4-unit gap shrinks to 2, 1, 0.5 and so on, and falls under
        // 0.1 after six steps; the monster then snaps onto the ground height from GetRealVec.
        tempPos.y = this.transform.position.y;
        if (Vector3.Distance(tempPos, transform.position) < 0.1f)
        {
            bUpdatePos = false;
            Vector3 effectPos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(transform.position.x, transform.position.z);
            transform.position = effectPos;
            return;
        }
       transform.Translate((tempPos - transform.position)*0.5f, Space.World);

    }

    /// <summary>
    /// 设置更新已服务器位置
    /// </summary>
    public void SetUpdatePos(Vector3 pos,byte bRotation)
    {
        // Cancels auto-walk so that UpdatePos alone moves the monster toward pos.
        bAutoMove = false;
        bUpdatePos = true;
        tempPos = pos;
    }

    public override void CreateModel()
    {
        // The head UI check makes repeated calls return early, so the model is built only once per
        // object.
        if (HasHeadUI)
            return;

        CreateHeadUI();
        base.CreateModel();

        SetCurPos(m_fPosX, 0, m_fPosZ);

        // The head anchor rises 2 units for each unit of scale above 1: scale 1 gives 1, and scale
        // 1.5 gives 2.
        UpObj.transform.localPosition = new Vector3(0, 1f + (fScale - 1) * 2, 0);

        //怪物碰撞盒子设置
        CharacterController box = this.GetComponent<CharacterController>();

        // Only scales above 1 enlarge the CharacterController from its current size, with the
        // center height set to the scale value; smaller or equal scales use a fixed radius of 0.5,
        // height of 2 and center of 1. A table entry later overrides this through
        // SetCharacterBoxCollider.
        if (fScale > 1f)
        {
            box.radius = box.radius * fScale;
            box.height = box.height * fScale;
            box.center = new Vector3(0, (float)fScale * 1, 0);
        }
        else
        {
            box.radius = 0.5f;
            box.height = 2f;
            box.center = new Vector3(0, 1, 0);
        }
        //显示怪物的BUFF
        ShowBuffEffect();

        #region 朝向
        Vector3 worldDir = new Vector3(0, 0, 0);
        //npcm_lDir => 怪物的朝向方向
        worldDir = Quaternion.Euler(0, m_lDir, 0) * Vector3.forward;
        //怪物
        if (m_MonsterType == 2)
        {//0为Npc  1无效对象  2为怪物
            //怪物由服务器方向计算朝向
            if (m_lDirX != 0 || m_lDirZ != 0)
            {
                // For type 2, m_lDir holds radians and is converted to degrees here; type 3 and
                // all other types use m_lDir directly as degrees.
                m_lDir = Helper.GetRadian(m_lDirX, m_lDirZ);//通过方向算出弧度
                worldDir = Quaternion.Euler(0, m_lDir * 180 / 3.1415926f, 0) * Vector3.forward;//弧度转换角度
            }
        }
        else if (m_MonsterType == 3)
        {//3 npc
            worldDir = (Quaternion.Euler(0, m_lDir,0)) * Vector3.forward;//还原为三维空间方向向量
        }

        SetLocalRotation(worldDir);
        #endregion

        ShowNpcIcon();

        SetActive(true);


        if (Baseinfo != null)
        {
            SetCharacterBoxCollider(Baseinfo.ChacterRadius, Baseinfo.ChacterHight);
        }

    }


}

/// <summary>
/// npc类
/// </summary>
public class NPC : Role
{
    public NPC()
    { }
}

public class TagPlayerAchieves
{
    /// <summary>
    /// nReward starts at -1 rather than 0.
    /// </summary>
    public int nReward;				//奖励
    public TagPlayerAchieves()
    {
        nReward = -1;
    }
}

public class TempleRewardRecord
{
    public int index;
    public int count;
    public TempleRewardRecord()
    {
        index = 0;
        count = 0;
    }
}

/// <summary>
/// Pairs a buff name with its effect object and an in-use flag; new items start unused with an
/// empty name.
/// </summary>
public class LightEffectItem
{
    public string iName;            //BUFF名字
    public GameObject obj;       //特效对象
    public bool isuse;           //是否被使用
    public LightEffectItem()
    {
        isuse = false;
        iName = "";
    }
}

public class DuelRecod
{
    public string strName;
    public byte ucResult;		//战斗数据 1	
    public DuelRecod()
    { 
        strName=string.Empty;
        ucResult=0;
    }
}

/// <summary>
/// All fields start at 0, and an nHPHurt of 0 means no HP damage.
/// </summary>
public class stSkillResult
{
    public byte ucDodge;					// 是否会闪避
    public byte ucCt;						// 是否暴击
    public byte ucHarmabsorb;				// 是否会反伤、吸收
    public int nHPHurt;					// HP伤害值 0为不受伤
    public stSkillResult()
    {
        ucDodge = 0;
        ucCt = 0;
        nHPHurt = 0;
    }
}

/// <summary>
/// 入侵战--攻城战--守城战炸矿的信息(攻城战特有的字段都没有---有点丑)
/// </summary>
public class MyTradeInfo
{
    /// <summary>
    /// 炸矿的id
    /// </summary>
    public Int64 tradeID;
    /// <summary>
    /// 炸矿玩家所属工会的id
    /// </summary>
    public Int64 citywartradeid;

    /// <summary>
    /// 家族id
    /// </summary>
    public Int32 familylevel;
    /// <summary>
    /// 家族名
    /// </summary>
    public string szFamilyName;
    /// <summary>
    /// 职位
    /// </summary>
    public byte szFamilyJob;
    /// <summary>
    /// 别名
    /// </summary>
    public string szFamilyAlias;
    /// <summary>
    /// 玩家在城战公会里的职位
    /// </summary>
    public byte CityJob;
    /// <summary>
    /// 炸矿的积分
    /// </summary>
    public Int64 mytradevalue;
    /// <summary>
    /// 炸矿类型[0,积分排名，1个人矿操作(可拾取等)，2公会矿操作(可传送，可查看公会成员等),3宝箱，4等待]
    /// </summary>
    public Int32 tradewartype;
    /// <summary>
    /// The list is created in the constructor and only emptied by ClearTrade, never replaced.
    /// </summary>
    public List<TradeMemberInfo> MemberInfolist;
    public MyTradeInfo()
    {
        szFamilyName = szFamilyAlias = "";
        szFamilyJob = 0;
        tradeID = citywartradeid = familylevel = 0;
        MemberInfolist = new List<TradeMemberInfo>();
    }

    /// <summary>
    /// Keeps citywartradeid, mytradevalue, CityJob and tradewartype. Because tradeID becomes 0,
    /// isattack afterwards returns true only when citywartradeid is also 0.
    /// </summary>
    public void ClearTrade()
    {
        szFamilyName = szFamilyAlias = "";
        szFamilyJob = 0;
        tradeID = familylevel = 0;
        MemberInfolist.Clear();
    }

    /// <summary>
    /// A fresh instance has both ids at 0, so isattack returns true until tradeID is set to a
    /// different value.
    /// </summary>
    public bool isattack()
    {
        return (tradeID == citywartradeid);
    }
}

public class FightSkillInfo
{
    public int skillID;
    public float skillCD;
    public long useSkillTime;

    public FightSkillInfo()
    { }
}


public class RideIllusionInfo
{
    public uint illusionID;
    public int renewID;
    public uint LastSecond;
    public RideIllusionInfo()
    { }
}
