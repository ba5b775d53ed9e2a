/*
 * Drives a computer-controlled fighter that always targets the main player. After the scene's
 * fight begins, Update switches the attached Player into auto-fight once and then runs three
 * countdowns: a 0.5 s skill pick, a 0.1 s approach check and a 0.5 s chase retarget. AutoUseSkill
 * picks from PlayerSkillIndex, and UseSkill checks costs, limits and range, then either sends a
 * use-skill request or sets bSkillMove and a destination so the robot walks in first.
 * UpdateSkillMove and UpDateMove share bSkillMove, SkillRange, curWantSkillID and TragetVec to
 * finish that approach and retry the pending skill. InitFightInfo must run before the fight
 * starts, because Update uses player without a prior null check.
 */
using UnityEngine;
using System.Collections.Generic;
using com.game.proto;

public class RobotRole : MonoBehaviour
{
    private Player player;
    /// <summary>
    /// Transform of the main player, the only target; every distance test compares localPosition
    /// values.
    /// </summary>
    private Transform TragetTran;
    /// <summary>
    /// Makes the switch to AutoFight happen only once for this component.
    /// </summary>
    private bool bSetState = false;
    /// <summary>
    /// Skill waiting for the robot to get into range; 0 means none is pending.
    /// </summary>
    private int curWantSkillID = 0;
    /// <summary>
    /// True while walking toward the target to cast; it keeps UpDateMove chasing and stops the
    /// second pass in AutoUseSkill.
    /// </summary>
    private bool bSkillMove = false;
    /// <summary>
    /// Stop distance of the last selected-target skill, already shortened by the 0.1 offset.
    /// </summary>
    private float SkillRange = 0;
    /// <summary>
    /// CanMove flag of the last skill that passed the cost checks; lets UpDateMove keep chasing
    /// while a skill is running.
    /// </summary>
    private bool bCanMoveCurSkill = true;
    private bool buseskill = false;
    private int RandNum = 0;

    public Dictionary<int, RobotRoleSkillInfo> PlayerSkillIndex = new Dictionary<int, RobotRoleSkillInfo>();

    /// <summary>
    /// Seconds left until the next AutoUseSkill; reset to 0.5 each time it fires.
    /// </summary>
    private float pooltime = 0.5f;
    private Vector3 strv3 = new Vector3(22, 0, 15);
    private float movetime = 0.5f;
    /// <summary>
    /// Last destination sent; written through TragetVec so that each change also sends a move
    /// request.
    /// </summary>
    private Vector3 tragetvec = Vector3.zero;
    /// <summary>
    /// Countdown for UpdateSkillMove, which checks the approach every 0.1 s.
    /// </summary>
    private float skillMovejudge = 0.1f;

    public void InitFightInfo()
    {
        player = transform.GetComponent<Player>();

        //瞄准玩家
        TragetTran = PlayerManager.Instance.GetMainPlayer().transform;

        // Copies the dictionary so that AddRoleSkill adds entries only here; the entries are class
        // instances still shared with DataManager's table, so cooldown stamps written here show
        // there too.
        PlayerSkillIndex = new Dictionary<int, RobotRoleSkillInfo>(DataManager.Instance.PlayerSkillIndex);

        //朝向玩家设置朝向

        if (PlayerManager.Instance.GetMainPlayer() != null)
        {
            PlayerManager.Instance.GetMainPlayer().ChangeRotation(strv3);
        }
    }

    void Update()
    {
        if (SceneManager.Instance.isBeginFight)
        {
            //开启自动战斗
            if (!bSetState)
            {
                bSetState = true;
                player.ChangeState(FightState.AutoFight);
            }
            if (TragetTran != null && player != null)
            {
                // While the main player is dead, none of the three countdowns advance; they resume
                // from the same values.
                if (PlayerManager.Instance.GetMainPlayer().IsAlive == false)
                {
                    return;
                }

                if (pooltime < 0)
                {
                    pooltime = 0.5f;
                    AutoUseSkill();
                }
                else
                {
                    pooltime -= Time.deltaTime;
                }

                // Order matters: a skill pick may start an approach that the next two calls act on
                // in the same frame.
                UpdateSkillMove();

                UpDateMove();
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public RobotRoleSkillInfo GetPlayerSkill(int sID)
    {
        if (PlayerSkillIndex.ContainsKey(sID))
        {
            return PlayerSkillIndex[sID];
        }
        return null;
    }

    //机器人使用技能指令  由AUTO控制
    public bool UseSkill(RobotRoleSkillInfo skillinfo)
    {
        // Returns true only when a use request was sent; false means unaffordable, blocked by the
        // server fight state, or out of range, and in the last case an approach may have been
        // started.
        if (!EnableToUseSkillNoTip(skillinfo))
        {
            return false;
        }

        if (player.LimitState.GetSkillLimit(player.ServerFightState))
        {
            return false;
        }

        // Stored before the range test so that the chase logic has the flag even while the robot
        // is still approaching.
        bCanMoveCurSkill = skillinfo.CanMove;

        if (skillinfo.bSelect)
        {
            SkillRange = skillinfo.SkillRange;
            //技能Range偏移量
            if (SkillRange >= 0.1f)
            {
                // Example: a range of 3.0 becomes a stop distance of 2.9; a range below 0.1 is
                // kept as it is.
                SkillRange -= 0.1f;
            }
            float distance = Vector3.Distance(TragetTran.localPosition, player.transform.localPosition);
            if (distance > SkillRange)
            {
                // Out-of-range skills with Area_Shape 2 are skipped without starting an approach.
                if (skillinfo.Area_Shape == 2f)
                    return false;
                // Assigning TragetVec sends a touch move toward the target at once.
                curWantSkillID = skillinfo.skillID;
                bSkillMove = true;
                //走到线性范围内后停止移动并且使用该技能
                TragetVec = TragetTran.localPosition;
                return false;
            }
            else
            {
                // A skill that can't be cast while moving first stops the robot locally and on the
                // server if an approach was running.
                if (!skillinfo.CanMove && bSkillMove)
                {
                    SendStopMove();
                    player.OtherSotpMove();
                }

                bSkillMove = false;
                SendUseSkill(skillinfo);
                // Stamps the server time so that GetSkillLastCD measures the cooldown from now.
                UpdateSkillUseTime(GameApp.Instance.ServerTime, skillinfo.skillID);
                return true;
            }
        }
        else
        {
            // Skills without bSelect ignore distance entirely.
            bSkillMove = false;
            SendUseSkill(skillinfo);
            UpdateSkillUseTime(GameApp.Instance.ServerTime, skillinfo.skillID);
            return true;
        }
    }

    /// <summary>
    /// Setting this sends a move request; reading it just returns the stored point.
    /// </summary>
    private Vector3 TragetVec
    {
        get { return tragetvec; }
        set
        {
            tragetvec = value;
            SendTouchMove(tragetvec);
        }
    }

    private void UpDateMove()
    {
        if (movetime < 0)
        {
            movetime = 0.5f;
            if ((player.bSkillDo && bCanMoveCurSkill && !player.bUpdatePos) || bSkillMove)
            {
                // Resends only when the target has drifted more than 2 units from the last sent
                // point: last (0,0,0) and target (3,0,0) gives 3 > 2, so a new move is sent; a
                // target at (1.5,0,0) sends nothing.
                if (Vector3.Distance(TragetVec, TragetTran.localPosition) > 2f)
                {
                    TragetVec = TragetTran.localPosition;
                }
            }
        }
        else
        {
            movetime -= Time.deltaTime;
        }
    }

    //判断技能是否可释放
    public bool EnableToUseSkillNoTip(RobotRoleSkillInfo skillRobot)
    {
        int MpCost = skillRobot.CoseMp;
        int HpCost = skillRobot.CoseHp;

        // Type 0 is a flat cost; type 1 is in ten-thousandths of the maximum, so MaxMP 2000 and
        // CoseMp 500 need 100 current MP. Any other type skips the check.
        if (skillRobot.MpType == 0)
        {
            if (MpCost > player.wMp)
            {
                return false;
            }
        }
        else if (skillRobot.MpType == 1)
        {
            if (player.MaxMP * MpCost / 10000 > player.wMp)
            {
                return false;
            }
        }

        // HP follows the same two types as MP.
        if (skillRobot.HpType == 0)
        {
            if (HpCost > player.Hp)
            {
                return false;
            }
        }
        else if (skillRobot.HpType == 1)
        {
            if (player.MaxHP * HpCost / 10000 > player.Hp)
            {
                return false;
            }
        }

        return true;
    }

    private void UpdateSkillMove()
    {
        if (bSkillMove)
        {
            if (skillMovejudge <= 0)
            {
                skillMovejudge = 0.1f;
                // If the target is gone or dead, the approach is dropped and the robot stops both
                // locally and on the server.
                if (null == TragetTran || PlayerManager.Instance.GetMainPlayer().IsAlive == false)
                {
                    bSkillMove = false;
                    player.StopMove();
                    SendStopMove();
                    return;
                }

                // The 1-unit test also ends approaches for skills whose stop distance is tiny or
                // zero.
                if (Vector3.Distance(TragetTran.localPosition, player.transform.localPosition) <= SkillRange
                     || Vector3.Distance(player.transform.localPosition, TragetTran.localPosition) <= 1f)
                {
                    player.StopMove();
                    SendStopMove();

                    bSkillMove = false;

                    if (curWantSkillID == 0)
                    {
                        bSkillMove = false;
                        return;
                    }

                    // Goes back through UseSkill, which checks cost and range again and may start
                    // a new approach.
                    UseSkill(GetPlayerSkill(curWantSkillID));
                }
            }
            else
            {
                skillMovejudge -= Time.deltaTime;
            }
        }
    }

    public void UpdateSkillUseTime(long time, int skillID)
    {
        if (PlayerSkillIndex.ContainsKey(skillID))
        {
            PlayerSkillIndex[skillID].skillLastTime = time;
        }
    }

    private void AutoUseSkill()
    {
        // No pick while the robot is dead, casting, or being repositioned.
        if (player.IsAlive == false || player.bSkillDo || player.bUpdatePos)
            return;

        //判断主动技能
        if (AutoMove())
        {
            return;
        }

        buseskill = false;
        
        // First pass: only skills already in range and off cooldown, in dictionary order, stopping
        // at the first request sent.
        foreach (RobotRoleSkillInfo skillInfo in PlayerSkillIndex.Values)
        {
            if (Vector3.Distance(TragetTran.localPosition, player.transform.localPosition) <= skillInfo.SkillRange && !skillInfo.GetSkillLastCD())
            {
                if (UseSkill(skillInfo))
                {
                    buseskill = true;
                    break;
                }
            }
        }

        if (!buseskill)
        {
            // Second pass: any skill that is off cooldown, so UseSkill may start an approach; it
            // stops as soon as one starts.
            foreach (RobotRoleSkillInfo skillInfo in PlayerSkillIndex.Values)
            {
                if (bSkillMove == true)
                    break;
                if (!skillInfo.GetSkillLastCD())
                {
                    if (UseSkill(skillInfo))
                    {
                        buseskill = true;
                        break;
                    }
                }
            }
        }
    }

    public bool AutoMove()
    {
        RandNum = Random.Range(1, 11);
        if (RandNum == 15)
        {
            // Chooses a random point at least 10 units inside the scene edges, moves locally and
            // sends the same destination.
            int Height = SceneManager.Instance.GetCurSceneInfo().SceneHeight - 10;
            int Width = SceneManager.Instance.GetCurSceneInfo().SceneWidth - 10;
            int PosX = Random.Range(10, Width);
            int PosZ = Random.Range(10, Height);
            player.AutotoMoveByMsg(player.transform.localPosition, new Vector3(PosX, 0, PosZ));
            SendTouchMove(new Vector3(PosX, transform.localPosition.y, PosZ));
            return true;
        }
        return false;
    }

    private void SendTouchMove(Vector3 tragetMove)
    {
        ReqAITouchMoveMessage message = new ReqAITouchMoveMessage();
        message.gametime = GameApp.Instance.ServerTime;
        message.x1 = transform.localPosition.x;
        message.z1 = transform.localPosition.z;
        message.x2 = tragetMove.x;
        message.z2 = tragetMove.z;

        // The destination gets the robot's own height so the direction stays flat: from (0,y,0) to
        // (3,y,4) it is (0.6,0,0.8).
        Vector3 resultPoint = (new Vector3(tragetMove.x, transform.localPosition.y, tragetMove.z) - transform.localPosition).normalized;

        message.v3x = resultPoint.x;
        message.v3z = resultPoint.z;

        message.mapid = SceneManager.Instance.CurMapID;

        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqTouchMoveMessage>(message, message.msgID));
    }

    public void AddRoleSkill(com.game.proto.SkillInfo info)
    {
        // A duplicate skill id is ignored and the existing entry is kept.
        if (!PlayerSkillIndex.ContainsKey(info.skillID))
        {
            RobotRoleSkillInfo infotemp = new RobotRoleSkillInfo();
            infotemp.setInfo(info);
            PlayerSkillIndex.Add(info.skillID, infotemp);
        }
    }

    public void SendUseSkill(RobotRoleSkillInfo info)
    {
        ReqAIUseSkillMessage req = new ReqAIUseSkillMessage();
        req.SkillID = info.skillID;
        // The target is always the main player.
        req.TargetID = PlayerManager.Instance.GetMainPlayer().ID;
        req.TargetType = (int)PlayerManager.Instance.GetMainPlayer().Type;

        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqUseSkillMessage>(req, req.msgID));
    }

    public void SendStopMove()
    {
        ReqAIStopMoveMessage message = new ReqAIStopMoveMessage();
        message.gametime = GameApp.Instance.ServerTime;
        // Uses the world position, while SendTouchMove uses localPosition.
        message.endX = transform.position.x;
        message.endZ = transform.position.z;
        message.mapid = SceneManager.Instance.CurMapID;

        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqShapeMoveStopMessage>(message, message.msgID));
    }
}

/// <summary>
/// Holds per-skill cost, range and cooldown data for the robot, filled by setInfo from a server
/// SkillInfo and the skill model table.
/// </summary>
public class RobotRoleSkillInfo
{
    public int skillID;
    public int skillLv;
    public long skillCoolDownTime;
    public long skillLastTime;

    public int MpType;
    public int CoseMp;

    public int HpType;
    public int CoseHp;

    public bool bSelect;

    public float SkillRange;
    public float Area_Shape;

    public bool CanMove;

    public void setInfo(com.game.proto.SkillInfo info)
    {
        skillID = info.skillID;
        skillLv = info.skillLv;
        skillLastTime = info.skillLastTime;

        // When no model is found, only id, level and last-use time are set; the costs and range
        // stay 0 and the flags stay false.
        SkillModel model = DataManager.Instance.GetSkillByID(skillID, skillLv);
        if (model!=null)
        {
            CoseMp = model.NeedMp;
            bSelect = model.bSelect == 1 ? true : false;
            SkillRange = model.Range_Limit;
            Area_Shape = model.Area_Shape;
            CanMove = model.CanMove == 1 ? true : false;
            skillCoolDownTime = model.CD;
            MpType = model.Need_Mp_Type;
            HpType = model.Need_Hp_Type;
            CoseHp = model.NeedHp;
        }
        model = null;        
    }

    /// <summary>
    /// Returns true while the skill is still cooling down; a last-use time of 0 means it was never
    /// used. Example: last use 1000 and CD 3000 give true at server time 3500 (2500 &lt; 3000) and
    /// false at 4000.
    /// </summary>
    public bool GetSkillLastCD()
    {
        if (skillLastTime == 0)
        {
            return false;
        }
        else
        {
            long time = GameApp.Instance.ServerTime - skillLastTime;
            if (time >= skillCoolDownTime)
            {
                return false;
            }
        }
        return true;
    }
}

/// <summary>
/// Plain container for a fighter's base combat stats, stored as separate min and max fields.
/// </summary>
public class FightBaseProperty
{
    public uint MaxHp;
    public uint MaxMp;
    public int PhyMinAtk;
    public int PhyMaxAtk;
    public int EleMinAtk;
    public int EleMaxAtk;
    public int ArmorMax;
    public int ArmorMin;
    public int ResistMax;
    public int ResistMin;
    public int HitValueMax;
    public int HitValueMin;
    public int DodgeValueMax;
    public int DodgeValueMin;
    public int CtValueMax;
    public int CtValueMin;
    public int TenValueMax;
    public int TenValueMin;
    public int ToughnessMax;
    public int ToughnessMin;
    public float PhyPenMax;
    public float PhyPenMin;
    public float ElePen;
    public float PhyReduceMax;
    public float PhyReduceMin;
    public float EleReduceMax;
    public float EleReduceMin;
    public float PhyReboundMax;
    public float PhyReboundMin;
    public float EleReboundMax;
    public float EleReboundMin;
    public float CtPowerValueMax;
    public float CtPowerValueMin;
    public int AttackSpeed;

    public FightBaseProperty()
    {
        MaxHp = 0;
        MaxMp = 0;
        PhyMinAtk = 0;
        PhyMaxAtk = 0;
        EleMinAtk = 0;
        EleMaxAtk = 0;
        ArmorMax = 0;
        ArmorMin = 0;
        ResistMax = 0;
        ResistMin = 0;
        HitValueMax = 0;
        HitValueMin = 0;
        DodgeValueMax = 0;
        DodgeValueMin = 0;
        CtValueMax = 0;
        TenValueMax = 0;
        PhyPenMax = 0;
        ElePen = 0;
        PhyReduceMax = 0;
        EleReduceMax = 0;
        PhyReboundMax = 0;
        EleReboundMin = 0;
        CtPowerValueMax = 0;
        AttackSpeed = 0;
    }
}

