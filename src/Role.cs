/*
 * Handles combat, display and life cycle for one scene character: player or monster. UseSkill and
 * UseAutoSkill check skill costs, state limits, target and range. When the target is too far they
 * start a walk toward it; otherwise SendUseSkill posts a use-skill request. PlaySkill receives the
 * cast to show, and playSkill sets busy flags, turns the role, starts effects and picks the combo
 * animation. UpdateSkillWait and UpdateNormalCambom are per-frame timers that clear those flags
 * and the combo index. Damage, recovery, HP/MP, level and state changes go to the floating text
 * and UI, and OnDeath runs the death coroutine that ends in RoleManager.DeletRole.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using com.game;
using UnityEngine;
using System.Collections.Generic;

public class Role : ShapObject
{
    /// <summary>
    /// Hurt result bit flags, tested with the BMiss-style helpers below. Zero means no flag, which
    /// OnHurt treats as a plain hit. Flags combine, e.g. 4 | 8 = 12 carries both crit and block.
    /// </summary>
    private const int HURT_ORDINARY = (0);				
    private const int HURT_MISS = (1 << 0);				
    private const int HURT_CRIT = (1 << 2);				
    private const int HURT_BLOCK = (1 << 3);			
    private const int HURT_INVINCIBLE = (1 << 4);		
    private const int HURT_PENETRATE = (1 << 7);		
    private const int HURT_SPUTTER = (1 << 8);		
    private const int HURT_RETURN = (1 << 9);		
    /// <summary>
    /// Position in a multi-action skill's combo. playSkill increments it before use, so -1 makes
    /// the next cast start at action 0.
    /// </summary>
    private int skillindex = -1;
    protected MoveController moveController;
    protected CharacterController CharController;
    /// <summary>
    /// Seconds left in the normal-attack combo window. PlaySkill sets it to 2 for the player's
    /// normal skill, and UpdateNormalCambom counts it down and resets skillindex when it runs out.
    /// </summary>
    private float normalContinueAttactTime = 0.0f;
    /// <summary>
    /// Server state bits, passed to LimitState to decide whether attacking or casting is blocked.
    /// </summary>
    private long serverFightState;                       
    /// <summary>
    /// Cleared by SendUseSkill each time a skill request goes out.
    /// </summary>
    protected bool bNoSkillAndNoMoveAtTimer = false;    
    /// <summary>
    /// False from the moment playSkill starts a skill until UpdateSkillWait finishes its timer.
    /// SendUseSkill sends nothing while it is false.
    /// </summary>
    private bool canUseSkill = true;                    
    /// <summary>
    /// Reset to 1800 by each SendUseSkill call.
    /// </summary>
    public float meditationTimer = 1800;
    /// <summary>
    /// Effect handles owned by this role. DestroyEffect destroys and clears them all, and
    /// ClearNullEffect drops handles whose effect no longer exists.
    /// </summary>
    private List<int> effectIndex = new List<int>();

    /// <summary>
    /// Holds no value that this class reads or writes.
    /// </summary>
    protected int sindex;
    /// <summary>
    /// Set true by playSkill and false by UpdateSkillWait when the skill's timer expires.
    /// </summary>
    protected bool bAttack;
    /// <summary>
    /// When true, UseSkill stops the player's auto-move before casting a skill whose CanMove is not
    /// 1.
    /// </summary>
    public bool bAutoMove;
    /// <summary>
    /// Unit direction on the XZ plane from the caster to its target, set by playSkill. It is zero
    /// when there is no target. Projectile effects of TYPE 2 travel along it.
    /// </summary>
    public Vector3 FightDir = Vector3.zero;
    public LimitStateFlag LimitState = new LimitStateFlag();

    /// <summary>
    /// Adds a MoveController to the GameObject and caches any CharacterController on it. EDeath
    /// calls moveController.StopMove, so Init must run before the role can die.
    /// </summary>
    public override void Init(long id, BaseObject.OBJECT_TYPE type)
    {
        base.Init(id, type);
        moveController = gameObject.AddComponent<MoveController>();
        moveController.Init(this);

        CharController = gameObject.GetComponent<CharacterController>();
    }

    /// <summary>
    /// Resizes the CharacterController and puts its centre at half the height, so the capsule's
    /// bottom sits at the pivot. For example, height 2 gives centre (0, 1, 0). A zero radius, or no
    /// controller, leaves the collider unchanged.
    /// </summary>
    public void SetCharacterBoxCollider(float radius, float hight)
    {
        if (CharController != null && radius != 0)
        {
            CharController.radius = radius;
            CharController.height = hight;
            CharController.center = new Vector3(0, hight / 2, 0);
        }
    }

    /// <summary>
    /// Same as the two-argument form, but uses the given centre instead of half the height.
    /// </summary>
    public void SetCharacterBoxCollider(float radius, float hight, Vector3 center)
    {
        if (CharController != null && radius != 0)
        {
            CharController.radius = radius;
            CharController.height = hight;
            CharController.center = center;
        }
    }

    /// <value>The state of the server fight.</value>
    public long ServerFightState
    {
        get { return serverFightState; }
        set
        {
            serverFightState = value;
        }
    }


    public FightBaseProperty BattleProperty = new FightBaseProperty();


    public bool isMain;

    public byte bAttackModel;

    public bool bAttackState;

    /// <summary>
    /// Marks this role as the local main player. isMain then gates the UI updates, tips, sounds and
    /// range checks that run only for that player.
    /// </summary>
    public void SetMainPlayer()
    {
        this.isMain = true;
    }

    public bool IsMain
    {
        get { return isMain; }
    }

    /// <summary>
    /// Starts false. It is set through SetIsAlive, and ChangeHp clears it when HP reaches 0. While
    /// false, playSkill skips effects and animation but still starts the skill timer.
    /// </summary>
    private bool isAlive;

    public byte byGender;

    /// <summary>
    /// Hp
    /// </summary>
    protected uint wHp;

    protected uint maxHp;

    protected uint maxMp;

    protected uint wmp;

    public byte byLevel;

    public byte m_btCountry;

    public int FightState;

    /// <summary>
    /// Starts at STATE_DEATH. ChangeState compares it with the incoming state to detect
    /// transitions, then overwrites it.
    /// </summary>
    private RoleState rState = RoleState.STATE_DEATH;

    public bool IsAlive
    {
        get
        {
            return isAlive;
        }
    }

    /// <summary>
    /// Plain setter: it does not update the UI or check for death, unlike ChangeHp.
    /// </summary>
    public uint Hp
    {
        get
        {
            return wHp;
        }
        set
        {
            wHp = value;
        }
    }

    public uint MaxHP
    {
        get
        {
            return maxHp;
        }
        set
        {
            maxHp = value;
        }
    }

    public uint MaxMP
    {
        get
        {
            return maxMp;
        }
        set
        {
            maxMp = value;
        }
    }

    public uint wMp
    {
        get
        {
            return wmp;
        }
        set
        {
            wmp = value;
        }
    }

    /// <summary>
    /// Read-only; it changes only through ChangeState, so that hide, sit and gauge transitions run.
    /// </summary>
    public RoleState RState
    {
        get { return rState; }
    }

    public void SetAttack(bool b)
    {
        bAttack = b;
    }

    /// <summary>
    /// Builds the start point from the stored m_fPosX and m_fPosZ, with the height sampled from the
    /// current scene at that XZ spot.
    /// </summary>
    public Vector3 GetStartPos()
    {
        float posy = SceneManager.Instance.GetCurSceneInfo().GetY(new Vector3(m_fPosX, 0, m_fPosZ));

        Vector3 pos = new Vector3(m_fPosX, posy, m_fPosZ);
        return pos;
    }

    /// <summary>
    /// Keeps the local x and z and replaces only the height.
    /// </summary>
    public void SetCurPosY(float posy)
    {
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, posy, this.transform.localPosition.z);
    }


    /// <summary>
    /// Checks a skill's MP and then HP cost, shows a tip for the first one that fails and returns
    /// false. Cost type 0 is an absolute amount. Type 1 is parts per ten thousand of the maximum:
    /// MaxMP 5000 with NeedMp 2000 needs 5000 * 2000 / 10000 = 1000 MP, with integer division.
    /// Other cost types are not checked.
    /// </summary>
    private bool EnableToUseSkill(SkillModel skill)
    {
        int tmpNeedMp = skill.NeedMp;
        int tmpNeedHp = skill.NeedHp;
        if (skill.Need_Mp_Type == 0)
        {
            if (tmpNeedMp > wMp)
            {
				UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(720153));
                return false;
            }
        }
        else if (skill.Need_Mp_Type == 1)
        {
            // uint times int is computed as long in C#, so the product cannot overflow before the
            // division.
            if ((MaxMP * tmpNeedMp / 10000) > wMp)
            {
				UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(720153));
                return false;
            }
        }

        if (skill.Need_Hp_Type == 0)
        {
            if (tmpNeedHp > Hp)
            {
				UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(720154));
                return false;
            }
        }
        else if (skill.Need_Hp_Type == 1)
        {
            if ((MaxHP * tmpNeedHp / 10000) > Hp)
            {
				UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(720154));
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Same cost rules as EnableToUseSkill but with no tip, and a null skill counts as not usable.
    /// </summary>
    public bool EnableToUseSkillNoTip(SkillModel skill)
    {
        if (skill == null)
        {
            return false;
        }

        int tmpNeedMp = skill.NeedMp;
        int tmpNeedHp = skill.NeedHp;

        if (skill.Need_Mp_Type == 0)
        {
            if (tmpNeedMp > wMp)
            {
                return false;
            }
        }
        else if (skill.Need_Mp_Type == 1)
        {
            if ((MaxMP * tmpNeedMp / 10000) > wMp)
            {
                return false;
            }
        }

        if (skill.Need_Hp_Type == 0)
        {
            if (tmpNeedHp > Hp)
            {
                return false;
            }
        }
        else if (skill.Need_Hp_Type == 1)
        {
            if ((MaxHP * tmpNeedHp / 10000) > Hp)
            {
                return false;
            }
        }

        return true;
    }

    public void AddToEffectList(int index)
    {
        effectIndex.Add(index);
    }

    /// <summary>
    /// Hands the effect to the buff found by this role's ID and buffID. If that buff no longer
    /// exists, the effect is destroyed at once so it does not keep playing without an owner.
    /// </summary>
    public void AddBuffEffectIndex(long buffID, int EIndex)
    {
        BasicBuff tmpBasicBuff = BuffManager.Instance.GetBasicBuffByOnly(ID, buffID);
        if (tmpBasicBuff != null)
        {
            tmpBasicBuff.AddBuffEffectIndex(EIndex);
        }
        else
        {
            EffectManager.Instance.DestroyEffectInIndex(EIndex);
        }
    }


    /// <summary>
    /// Auto-play path: loads the skill at level 0, marks auto-play and sets the target. It returns
    /// true when the skill may be cast now. It returns false when the skill is missing, there is no
    /// target, or for an out-of-range shape-2 skill. For occupation 1 out of range it returns false
    /// after starting a walk toward the target.
    /// </summary>
    public bool UseAutoSkill(int SkillID, int self, Role rol)
    {
        Role tmp = this;
        SkillModel skill = DataManager.Instance.GetSkillByID(SkillID, 0);
        if (skill == null)
        {
            return false;
        }

        // Unity's overloaded equality also reports a destroyed object as null, so this catches a
        // target that has already been removed.
        if (this == null || rol == null)
        {
            return false;
        }

        skillAutoPlay = true;
        SkillTarget = rol;

        if (skill.SkillType == 0)
        {
            // Skill range minus a 0.1 margin. Target distance minus a monster's radius. Example:
            // range 3 becomes 2.9, distance 4 with radius 0.5 becomes 3.5, and 3.5 > 2.9 counts as
            // out of range.
            SkillRange = skill.Range_Limit;

            if (SkillRange >= 0.1f)
            {
                SkillRange -= 0.1f;
            }

            float MaxAttackDist = Vector3.Distance(SkillTarget.transform.localPosition, transform.localPosition);

            if (rol.Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                MaxAttackDist = MaxAttackDist - ((Monster)rol).Baseinfo.Radius;
            }

            if (MaxAttackDist > SkillRange)
            {
                // Out of range, players of other occupations are rejected only for Area_Shape 2.
                // Any other shape falls through and returns true.
                if (((Player)this).byOccupation != 1)
                {
                    if (skill.Area_Shape == 2)
                    {
                        return false;
                    }
                }
                else
                {
                    // Records the wanted skill and the target spot, then walks there. The main
                    // player moves by end point; other players move by a message-style auto path.
                    curWantSkillID = SkillID;
                    SkillTargetPos = SkillTarget.transform.localPosition;
                    bSkillMove = true;

                    if (isMain)
                    {
                        ((Player)tmp).SetAMoveEndPoint(SkillTargetPos);
                    }
                    else
                    {
                        ((Player)tmp).AutotoMoveByMsg(transform.localPosition, SkillTargetPos);
                    }
                    return false;
                }
            }
        }

        // Clearing the pending skill tells the caller that nothing is waiting on a walk to finish.
        curWantSkillID = 0;

        return true;
    }

    /// <summary>
    /// Manual cast: runs the gates in order and returns false at the first failure. The main player
    /// needs something in equipment slot 10 and no attack limit. Then the skill must exist, its
    /// cost must be met and there must be no skill limit. For players it then picks a valid target
    /// and checks the range. It returns true only after SendUseSkill is called.
    /// </summary>
    public bool UseSkill(int SkillID, int lv)
    {
        Role tmp = this;
        if (IsMain)
        {
            if (((Player)tmp).GetEquipment(10) == null)
            {
                UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700057));
                return false;
            }

            if (LimitState.GetAttackLimit(serverFightState))
            {
                return false;
            }
        }

        SkillModel skill = DataManager.Instance.GetSkillByID(SkillID, lv);

        if (skill == null)
        {
            return false;
        }


        if (!EnableToUseSkill(skill))
        {
            return false;
        }

        if (LimitState.GetSkillLimit(serverFightState))
        {
            return false;
        }


        if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
        {
            float fuSkillOffsetRange = 0;
            // A target is required when bSelect is 1. Under auto fight every skill except
            // SkillType 3 also requires one.
            bool b_NeedTarget = skill.bSelect == 1 ? true : false;
            if (((Player)this).bAutoFight && skill.SkillType != 3)
            {
                b_NeedTarget = true;
            }

            if (b_NeedTarget || ((Player)this).bAutoFight)
            {
                // A missing, dead or self selection is replaced by AutoSelect. The cast fails only
                // if nothing could be selected.
                if (UIManager.Instance.SelectObject == null ||
                    !((Role)UIManager.Instance.SelectObject).IsAlive ||
                    UIManager.Instance.SelectObject == this)
                {
                    UIManager.Instance.AutoSelect();
                    if (UIManager.Instance.SelectObject == null)
                    {
                        return false;
                    }
                }
                else if (UIManager.Instance.SelectObject != null && UIManager.Instance.SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
                {
                    // Monster selections are reselected when the monster has ServerType 8, is
                    // dead, is this role, or cannot be auto-attacked from here. m_MonsterType 3 is
                    // kept only when its base info allows attack; type 2 is kept; any other type
                    // is reselected.
                    if (((Monster)UIManager.Instance.SelectObject).ServerType == 8 ||
                        !((Role)UIManager.Instance.SelectObject).IsAlive ||
                        UIManager.Instance.SelectObject == this ||
                        !((Player)tmp).CanAutoAttack(UIManager.Instance.SelectObject.transform.localPosition))

                    {
                        UIManager.Instance.AutoSelect();
                        if (UIManager.Instance.SelectObject == null)
                        {
                            return false;
                        }
                    }
                    else if (((Monster)UIManager.Instance.SelectObject).m_MonsterType == 3)
                    {
                        MonsterBase tempbase = ((Monster)UIManager.Instance.SelectObject).Baseinfo;
                        if (tempbase == null)
                            return false;
                        if (tempbase.CanBeAttacked == 0)
                        {
                            UIManager.Instance.AutoSelect();
                            if (UIManager.Instance.SelectObject == null)
                            {
                                return false;
                            }
                        }
                    }
                    else if (((Monster)UIManager.Instance.SelectObject).m_MonsterType != 2)
                    {
                        UIManager.Instance.AutoSelect();
                        if (UIManager.Instance.SelectObject == null)
                        {
                            return false;
                        }
                    }

                    // A monster's FarFight value is added to the skill range for the main player's
                    // range check below. After a reselect the selection must be a monster, or the
                    // cast fails.
                    uint farFight = 0;
                    if (UIManager.Instance.SelectObject is Monster)
                    {
                        if (((Monster)UIManager.Instance.SelectObject).Baseinfo != null)
                        {
                            farFight = ((Monster)UIManager.Instance.SelectObject).Baseinfo.FarFight;
                        }
                    }
                    else
                    {
                        return false;
                    }

                    if (farFight > 0)
                    {
                        fuSkillOffsetRange = farFight;
                    }
                }
                else if (UIManager.Instance.SelectObject.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
                {

                    // Player targets are reselected under auto fight. The target must still be
                    // known to PlayerManager.
                    if (((Player)this).bAutoFight)
                    {
                        UIManager.Instance.AutoSelect();
                        if (UIManager.Instance.SelectObject == null)
                        {
                            return false;
                        }
                    }

                    if (PlayerManager.Instance.GetPlayer(UIManager.Instance.SelectObject.ID) == null)
                    {
                        return false;
                    }

                    // In ROOM_WAR_SCENE, a target with the same bAttackModel as this player is
                    // rejected.
                    if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WAR_SCENE && ((Player)UIManager.Instance.SelectObject).bAttackModel == ((Player)this).bAttackModel)
                    {
                        UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700062));
                        return false;
                    }
                    // Outside the public arena, this role's bAttackModel sets the
                    // player-versus-player rules. Mode 0 allows no player targets, mode 1 excludes
                    // team members, and mode 2 excludes players with the same non-zero
                    // myTrade.tradeID as the main player. Targets of level 15 or lower are always
                    // rejected.
                    if (SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC)
                    {
                        if (bAttackModel == 0)
                        {
                            UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700062));
                            return false;
                        }
                        if (bAttackModel == 1 && DataManager.Instance.TeamHaveMember(UIManager.Instance.SelectObject.ID))
                        {
                            UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700062));
                            return false;
                        }
                        if (bAttackModel == 2 && PlayerManager.Instance.GetPlayer(UIManager.Instance.SelectObject.ID).myTrade.tradeID != 0 &&
                             PlayerManager.Instance.GetPlayer(UIManager.Instance.SelectObject.ID).myTrade.tradeID == PlayerManager.Instance.GetMainPlayer().myTrade.tradeID)
                        {
                            UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(700062));
                            return false;
                        }
                        if (PlayerManager.Instance.GetPlayer(UIManager.Instance.SelectObject.ID).byLevel <= 15)
                        {
                            UIManager.Instance.ShowTip(0, DataManager.Instance.GetString(720206));
                            return false;
                        }
                    }
                }

                SkillTarget = (Role)UIManager.Instance.SelectObject;
                if (isMain)
                {
                    if (b_NeedTarget)
                    {
                        // Same range rule as UseAutoSkill, plus any monster FarFight offset. Only
                        // the main player checks range here, and only for skills that need a
                        // target.
                        SkillRange = skill.Range_Limit + fuSkillOffsetRange;

                        if (SkillRange >= 0.1f)
                        {
                            SkillRange -= 0.1f;
                        }

                        float MaxAttackDist = Vector3.Distance(SkillTarget.transform.localPosition, transform.localPosition);
                        if (SkillTarget.Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
                        {
                            MaxAttackDist = MaxAttackDist - ((Monster)SkillTarget).Baseinfo.Radius;
                        }

                        if (MaxAttackDist > SkillRange)
                        {
                            if (skill.Area_Shape == 2)
                            {
                                return false;
                            }
                            // Out of range: the skill is remembered and the player walks toward
                            // the target. The request is not sent; false is returned. The move
                            // call depends on whether the scene is in fight show.
                            curWantSkillID = SkillID;
                            SkillTargetPos = SkillTarget.transform.localPosition;
                            bSkillMove = true;
                            if (SceneManager.Instance.InFightShow)
                            {
                                ((Player)tmp).SetAMoveEndPoint(SkillTargetPos);
                            }
                            else
                            {
                                ((Player)tmp).SetMoveEndPoint(SkillTargetPos);
                            }
                            return false;
                        }
                    }
                }
            }
            // A skill that forbids moving stops the player's auto-move before it is sent.
            if (skill.CanMove != 1 && bAutoMove)
            {
                ((Player)tmp).StopAutoMove();
            }
        }
        // The current selection goes as the target, which may be null. SendUseSkill then targets
        // this role.
        SendUseSkill(SkillID, UIManager.Instance.SelectObject, skill.bSelect == 1 ? true : false);

        if (IsMain)
        {
            SoundManager.Instance.StopSound("p_sound811");
        }

        return true;
    }

    public void SendStopMovToServer()
    {
    }

    /// <summary>
    /// Skill bookkeeping shared by the casting methods. bSkillMove and curWantSkillID hold a cast
    /// waiting on a walk to the target. curSkillID is the running skill, and EndSkill clears it.
    /// SkillTarget and SkillRange come from the last range check.
    /// </summary>
    protected bool bSkillMove = false;
    protected int curSkillID = 0;
    protected int curWantSkillID = 0;
    protected int curSkillAction = 0;
    protected Role SkillTarget = null;
    protected float SkillRange = 0;
    protected Vector3 SkillTargetPos;
    protected bool skillAutoPlay = false;

    public bool bSkillFindWay = false;
    public int mxEffectIndex = 0;

    /// <summary>
    /// Plays a cast on a target given by ID and type. Casting the player's normal skill opens the
    /// 2-second combo window. Any other skill resets the combo, so the next normal attack starts
    /// from its first action. With bSelect 1 the target must exist, or nothing plays. Otherwise a
    /// missing target plays the skill with a null target.
    /// </summary>
    public void PlaySkill(int skillID, int lv, long targetID, int targetType)
    {
        SkillModel skill = DataManager.Instance.GetSkillByID(skillID, lv);

        if (skill == null)
        {
            Helper.LogError("技能空ID:" + skillID + "等级:" + lv);
            return;
        }

        bool playEff = false;

        if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
        {
            if (((Player)this).nomalSkillID == skillID)
            {
                normalContinueAttactTime = 2.0f;
            }
            else
            {
                skillindex = -1;
            }

            // Screen shake is applied only for the main player's own skills that have a shake
            // type.
            if (IsMain && skill.ShakeType != 0)
            {
                PlayerManager.Instance.GetMainPlayer().SetShakeByType(skill.ShakeType, skill.ShakeDelayTime);
            }
        }

        if ((skill.bSelect == 1))
        {
            if (RoleManager.Instance.HasRole((uint)targetType, targetID))
                this.playSkill(skill, lv, this, RoleManager.Instance.GetRole((uint)targetType, targetID), playEff);
        }
        else
        {
            if (RoleManager.Instance.HasRole((uint)targetType, (uint)targetID))
                this.playSkill(skill, lv, this, RoleManager.Instance.GetRole((uint)targetType, targetID), playEff);
            else
                this.playSkill(skill, lv, this, (Role)null, playEff);
        }
    }

    /// <summary>
    /// Returns true when the map cell one physics step ahead is marked '2'. The step runs along the
    /// normalized local position vector, turned 45 degrees when the map has a Y rotation, with
    /// length fixedDeltaTime * Speed / 1000. Example: Speed 5000 at fixedDeltaTime 0.02 gives a
    /// step of 0.1. The block lookup takes z first, then x.
    /// </summary>
    public bool CheckSafeWalk()
    {
        Vector3 ss = this.transform.localPosition;
        if (SceneManager.Instance.GetCurMapInfo().RotationY != 0)
        {
            ss = MySingleton<Helper>.Instance.Turn45Vec(ss);
        }
        Vector3 CheckStep = ss.normalized * Time.fixedDeltaTime * Speed / 1000 + this.transform.localPosition;

        if (SceneManager.Instance.GetBlockByConfig(CheckStep.z, CheckStep.x) == '2')
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This overload checks the skill for null, like the one that takes a target ID.
    /// </summary>
    public void PlaySkill(int skillID, int lv, Vector3 targetPos)
    {
        // Position-target form of PlaySkill. It runs the same combo-window and shake rules, then
        // calls the Vector3 playSkill.
        SkillModel skill = DataManager.Instance.GetSkillByID(skillID, lv);
        if (skill == null)
        {
            Helper.LogError("技能空ID:" + skillID + "等级:" + lv);
            return;
        }
        bool playEff = false;

        if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
        {
            if (((Player)this).nomalSkillID == skillID)
            {
                normalContinueAttactTime = 2.0f;
            }
            else
            {
                skillindex = -1;
            }

            if (IsMain && skill.ShakeType != 0)
            {
                PlayerManager.Instance.GetMainPlayer().SetShakeByType(skill.ShakeType, skill.ShakeDelayTime);
            }
        }

        this.playSkill(skill, lv, this, targetPos, playEff);
    }

    /// <summary>
    /// Sends the use-skill request. A tip is shown and nothing sent when the main player or the
    /// target stands on a '2' cell. Nothing is sent while a skill is still running (bSkillDo) or
    /// canUseSkill is false.
    /// </summary>
    public void SendUseSkill(int SkillID, BaseObject role, bool needrole)
    {
        if (PlayerManager.Instance.GetMainPlayer().CheckSafeWalk() || (role != null && ((Role)role).CheckSafeWalk()))
        {
            UIManager.Instance.ShowTip(0,DataManager.Instance.GetString(720270));
            return;
        }
        if (bSkillDo || !canUseSkill)
        {
            return;
        }

        if (isMain)
        {
            // A matching queued PlayerWantUse skill is cleared because it is being sent now.
            if (SkillID == DataManager.Instance.PlayerWantUse)
            {
                DataManager.Instance.PlayerWantUse = 0;
            }

            // Outside auto fight, a targeted cast records the target's name for the normal-attack
            // state, and turns that state on only for non-player targets.
            if (needrole && UIManager.Instance.SelectObject != null)
            {
                if (!((Player)this).bAutoFight && DataManager.Instance.bNomalSkill == false)
                {
                    if (role.Type != BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
                    {
                        DataManager.Instance.bNomalSkill = true;
                    }
                    DataManager.Instance.objNormalTarget = role.DisName;
                }
            }
        }

        bNoSkillAndNoMoveAtTimer = false;
        meditationTimer = 1800;

        com.game.proto.ReqUseSkillMessage msg = new com.game.proto.ReqUseSkillMessage();
        // Without a target the request names this role, so untargeted skills are sent as
        // self-targeted.
        if (role == null)
        {
            role = this;
        }
        msg.SkillID = SkillID;
        msg.TargetID = role.ID;
        msg.TargetType = (int)(role.Type);

        NetManager.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(msg, (int)msg.msgID));

        UIManager.Instance.CloseMenBtn();
    }

    /// <summary>
    /// Destroys every owned effect handle and empties the list. It also drops the UI selection if
    /// that selection is this role's GameObject.
    /// </summary>
    public void DestroyEffect()
    {
        for (int i = 0; i < effectIndex.Count; i++)
        {
            EffectManager.Instance.DestroyEffectInIndex(effectIndex[i]);
        }
        effectIndex.Clear();

        if (UIManager.Instance.SelectObject != null && UIManager.Instance.SelectObject.gameObject == this.gameObject)
        {
            UIManager.Instance.CancelSelectObject();
        }
    }

    /// <summary>
    /// Removes handles whose effect is gone. The index steps back after each removal so the element
    /// that shifted into slot i is checked too. Example: with [5, 7] and 5 gone, the list becomes
    /// [7], i returns to 0, and 7 is checked next.
    /// </summary>
    public void ClearNullEffect()
    {

        for (int i = 0; i < effectIndex.Count; i++)
        {

            if (EffectManager.Instance.EffectIsNull(effectIndex[i]))
            {
                effectIndex.RemoveAt(i);
                i--;
            }
        }

    }

    private Transform GetBindTrans(Role target, int bindPos)
    {

        return (target.GetBindPos(bindPos));
    }

    /// <summary>
    /// Clears the running skill only when the ID matches, so an end notice for an earlier skill
    /// leaves a newer one in place.
    /// </summary>
    public void EndSkill(int skillID)
    {
        if (skillID == curSkillID)
        {
            curSkillID = 0;
            curSkillAction = 0;
        }
    }

    /// <summary>
    /// Shortcut that plays with auto-play off.
    /// </summary>
    private void playSkill(SkillModel skillInfo, int lv, Role User, Role AttackTransform)
    {
        playSkill(skillInfo, lv, User, AttackTransform, false);
    }

    /// <summary>
    /// Skill timer state for UpdateSkillWait. SkillWaitTime is milliseconds left. bSkillWait means
    /// the countdown is active. SkillWaitLoop is true when the chosen action is not a looping one,
    /// and it tells the timer to stop that action at the end.
    /// </summary>
    private bool SkillWaitLoop = false;
    private float SkillWaitTime = 0;
    private bool bSkillWait = false;
    public bool bGuagiing = false;

    /// <summary>
    /// Plays a skill against a role. It plays the sound, sets the busy flags, faces the target and
    /// starts the effects. It advances the combo and starts the animation, then arms the skill
    /// timer. A skill with bSelect 1 needs a non-null target; otherwise it returns at once.
    /// </summary>
    private void playSkill(SkillModel skillInfo, int lv, Role User, Role AttackRole, bool AutoPlay)
    {
        if (null == AttackRole && skillInfo.bSelect == 1)
        {
            return;
        }

        if (!LocalSetting.SysSetting.CloseMusic)
        {
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
            {
                // Players always play the skill sound. Monsters use the skill sound unless it is
                // empty or "0", then fall back to their attack sound.
                SoundManager.Instance.PlaySoundForce(skillInfo.Sound);
            }
            else if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                MonsterBase mobj = ((Monster)this).Baseinfo;
                if (mobj != null)
                {
                    if (!string.IsNullOrEmpty(skillInfo.Sound) && !(skillInfo.Sound.Equals("0")))
                    {
                        SoundManager.Instance.PlaySoundForce(skillInfo.Sound);
                    }
                    else if (!string.IsNullOrEmpty(mobj.AtkSound))
                    {
                        SoundManager.Instance.PlaySoundForce(mobj.AtkSound);
                    }
                }
            }
        }

        float SkillLastTime = skillInfo.SkillLastTime;

        // These flags make the role busy. canUseSkill, bSkillDo and bSkillWait stay set until
        // UpdateSkillWait runs out SkillWaitTime.
        canUseSkill = false;
        skillAutoPlay = AutoPlay;

        bSkillDo = true;
        bSkillWait = true;
        bSkillFindWay = false;
        if (skillInfo.CanMove != 1 && isMain)
        {
            SendStopMovToServer();
        }
        curSkillCanMove = skillInfo.CanMove == 1 ? true : false;
        curSkillID = skillInfo.SkillID;
        FightDir = Vector3.zero;
        if ((skillInfo.bSelect == 0 && AttackRole != null) || skillInfo.bSelect == 1)
        {
            // The facing is flattened to the XZ plane and normalized, so the role turns only
            // around Y. A zero vector, when the target is on the caster, skips the rotation
            // because LookRotation needs a non-zero direction.
            FightDir = AttackRole.transform.position - transform.position;
            FightDir = new Vector3(FightDir.x, 0, FightDir.z);
            FightDir = FightDir.normalized;
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                Monster monster = (Monster)this;
                if (monster != null)
                {
                    // Defence-tower and MN_XINENMUSHI monsters keep their rotation when casting.
                    if (monster.ServerType != (uint)MON_SName.MN_DEFENSETOWER && monster.ServerType != (uint)MON_SName.MN_XINENMUSHI)
                    {
                        if (FightDir != Vector3.zero)
                        {
                            transform.rotation = Quaternion.LookRotation(FightDir);
                        }
                    }
                }
            }
            else
            {
                if (FightDir != Vector3.zero)
                {
                    this.transform.rotation = Quaternion.LookRotation(FightDir);
                }
            }
        }
        else
        {
            // With no target, the caster stands in as target, so target-bound effects attach to
            // the caster.
            AttackRole = this;
        }

        int skillActionIndex = 0;

        if (isAlive)
        {
            string sound = string.Empty;
            for (int skillEffectIndex = 0; skillEffectIndex < skillInfo.skillEffects.Count; skillEffectIndex++)
            {
                Skilleffect skillEffect = skillInfo.skillEffects[skillEffectIndex];
                // Effects with Dimianmofa 1 are never played here.
                if (skillEffect.Dimianmofa == 1)
                {
                    continue;
                }
                // When other effects are hidden, or the model is not shown, only the main player's
                // effects play, except in the public arena, level arena and express scenes.
                if (LocalSetting.SysSetting.HideOtherEffect || !bShowModel)
                {
                    if (!PlayerManager.Instance.IsMainPlayer(this.ID) &&
                        SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC &&
                        SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA &&
                        SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_EXPRESS)
                    {
                        continue;
                    }
                }
                if (skillEffect.TargetType == 2)//atttack
                {
                    if (null == AttackRole)
                    {
                        continue;
                    }
                }

                // With HideOtherEffect or HideNotFriend set, effects cast by anyone but the main
                // player are skipped, in every scene.
                if (LocalSetting.SysSetting.HideOtherEffect || LocalSetting.SysSetting.HideNotFriend)
                {
                    if (User.ID != PlayerManager.Instance.GetMainPlayer().ID)
                    {
                        continue;
                    }
                }

                Transform BindPos;
                // TargetType 1 binds to the caster; any other value binds to the target.
                if (skillEffect.TargetType == 1)
                {
                    BindPos = GetBindTrans(User, skillEffect.BindPos);
                }
                else
                {
                    BindPos = GetBindTrans(AttackRole, skillEffect.BindPos);
                }

                Role SkillTrans;
                if (skillEffect.TargetType == 1)
                {
                    SkillTrans = User;
                }
                else
                {
                    SkillTrans = AttackRole;
                }

                sound = skillEffect.Sound;
                switch (skillEffect.TYPE)
                {

                    // TYPE 1 plays once at the bind point's world position, rotated like the
                    // caster.
                    case 1:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, BindPos.position, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, User.transform.localRotation, sound, skillEffect.DelayTime, skillEffect.Scale));
                        break;
                    // TYPE 2 flies from the caster along FightDir. Its lifetime is LastTime minus
                    // DelayTime, so the delay is not counted twice.
                    case 2:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, User.transform, FightDir, skillEffect.LastTime - skillEffect.DelayTime, skillEffect.bLoop == 1 ? true : false, skillEffect.Speed, skillEffect.MaxDistance, AttackRole.transform.localRotation, sound, skillEffect.DelayTime, skillEffect.Scale));
                        break;
                    // TYPE 3 attaches to the bind transform and follows the chosen role.
                    case 3:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, BindPos, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, AttackRole.transform.localRotation, sound, skillEffect.DelayTime, SkillTrans, 1, 0, skillEffect.Scale));
                        break;
                    // TYPE 4 travels from the caster's own bind point to the target's bind point
                    // 2. Any other TYPE value plays nothing.
                    case 4:
                        BindPos = GetBindTrans(AttackRole, 2);
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, GetBindPos(skillEffect.BindPos), BindPos, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, skillEffect.Speed, skillEffect.MaxDistance, transform.localRotation, sound, skillEffect.DelayTime, skillEffect.Scale));
                        break;

                }
            }

            // Multi-action skills cycle through their actions. With 3 actions skillindex goes
            // -1→0, 0→1, 1→2, then 2→3, which wraps to 0. A single action always uses index 0.
            if (skillInfo.skillActions.Count > 1)
            {
                skillindex++;
                if (skillindex >= skillInfo.skillActions.Count || skillindex < 0)
                {
                    skillindex = 0;
                }
                skillActionIndex = skillindex;

                if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
                {
                    // Occupation 1 adds a step effect numbered 114 + skillindex and a sound named
                    // from skillindex + 1. Index 0 gives effect 114 and "qs_AEffect01". The hide
                    // settings still apply unless the caster is the main player.
                    if (((Player)this).byOccupation == 1)
                    {
                        if (!LocalSetting.SysSetting.HideOtherEffect && !LocalSetting.SysSetting.HideNotFriend || User.ID == PlayerManager.Instance.GetMainPlayer().ID)
                        {
                            float skilltime = 0;

                            StartCoroutine(EffectManager.Instance.PlayerEffect(114 + skillindex, GetBindPos(2).position, 2, false, User.transform.localRotation, string.Empty, skilltime, 1.0f));

                            string strname = "qs_AEffect0" + (skillindex + 1);

                            SoundManager.Instance.PlaySoundForce(strname);
                        }
                    }
                    else if (((Player)this).byOccupation == 5)
                    {
                        // Occupation 5 plays only a per-step sound: "zs_attack01", "zs_attack02"
                        // and so on.
                        string strname = "zs_attack0" + (skillindex + 1);

                        SoundManager.Instance.PlaySoundForce(strname);
                    }
                    else if (((Player)this).byOccupation == 4)
                    {
                        float skilltime = 0;
                        int dummyname = 0;

                        // Occupation 4 binds its effect to dummy 5, 4, then 5 for steps 0 to 2.
                        // The third step adds a second effect at dummy 4.
                        if (skillindex == 0)
                        {
                            dummyname = 5;
                        }
                        if (skillindex == 1)
                        {
                            dummyname = 4;
                        }
                        if (skillindex == 2)
                        {
                            dummyname = 5;
                            StartCoroutine(EffectManager.Instance.PlayerEffect(FormulaHelper.SpecialEffect.EffAttackType1, GetBindTrans(User, 4), 1f, true, User.transform.localRotation, string.Empty, 0, User, 1, 0, 1f));
                        }

                        StartCoroutine(EffectManager.Instance.PlayerEffect(FormulaHelper.SpecialEffect.EffAttackType1, GetBindTrans(User, dummyname), 1f, true, User.transform.localRotation, string.Empty, 0, User, 1, 0, 1f));
                    }
                }
            }

            SetAttack(true);
            if (skillInfo.skillActions.Count > 0)
            {
                // A looping action starts with no duration; a non-looping one is given
                // SkillLastTime.
                if (skillInfo.skillActions[skillActionIndex].SkillAction_bLoop == 1)
                {

                    if (animator != null)
                    {
                        // Monsters with three actions replace action 1 with a random one from 1 to
                        // 3, since Random.Range's int upper bound is exclusive.
                        if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER
                            && skillInfo.skillActions[skillActionIndex].ActionID == 1
                            && ((Monster)this).Baseinfo.BThreeactions == 1)
                        {
                            animator.SetAttack(UnityEngine.Random.Range(1, 4));
                        }
                        else
                        {
                            animator.SetAttack(skillInfo.skillActions[skillActionIndex].ActionID);
                        }
                    }
                }
                else
                {
                    if (animator != null)
                    {
                        if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER
                          && skillInfo.skillActions[skillActionIndex].ActionID == 1
                          && ((Monster)this).Baseinfo.BThreeactions == 1)
                        {
                            animator.SetAttack(UnityEngine.Random.Range(1, 4), SkillLastTime);
                        }
                        else
                        {
                            animator.SetAttack(skillInfo.skillActions[skillActionIndex].ActionID, SkillLastTime);
                        }
                    }
                }
            }
        }
        // Armed even when the role is not alive, so the busy flags still clear. SkillWaitLoop
        // keeps its old value when the skill has no actions.
        SkillWaitTime = SkillLastTime;
        if (skillInfo.skillActions.Count > 0)
        {
            if (skillInfo.skillActions[skillActionIndex].SkillAction_bLoop != 1)
            {
                SkillWaitLoop = true;
            }
            else
            {
                SkillWaitLoop = false;
            }
        }
    }

    /// <summary>
    /// Plays a skill aimed at a world position. Vector3.zero means no position, and a skill with
    /// bSelect 1 returns at once. Flow and flags match the role-target form. Effects use the point
    /// directly, and the loop/duration arguments to the animation are the other way round.
    /// </summary>
    private void playSkill(SkillModel skillInfo, int lv, Role User, Vector3 attactPos, bool AutoPlay)
    {
        if (attactPos == Vector3.zero && skillInfo.bSelect == 1)
        {
            return;
        }

        // The skill sound plays before the music setting is read. Only the monster attack sound
        // below depends on CloseMusic.
        SoundManager.Instance.PlaySoundForce(skillInfo.Sound);

        if (!LocalSetting.SysSetting.CloseMusic)
        {
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                MonsterBase mobj = ((Monster)this).Baseinfo;
                if (mobj != null && !string.IsNullOrEmpty(mobj.AtkSound))
                {
                    SoundManager.Instance.PlaySoundForce(mobj.AtkSound);
                }
            }
        }

        float SkillLastTime = skillInfo.SkillLastTime;

        canUseSkill = false;
        skillAutoPlay = AutoPlay;

        bSkillDo = true;
        bSkillWait = true;
        bSkillFindWay = false;
        if (skillInfo.CanMove != 1 && isMain)
        {
            SendStopMovToServer();
        }
        curSkillCanMove = skillInfo.CanMove == 1 ? true : false;
        curSkillID = skillInfo.SkillID;
        FightDir = Vector3.zero;
        if ((skillInfo.bSelect == 0 && attactPos != Vector3.zero) || skillInfo.bSelect == 1)
        {
            FightDir = attactPos - transform.position;
            FightDir = new Vector3(FightDir.x, 0, FightDir.z);
            FightDir = FightDir.normalized;
            if (FightDir != Vector3.zero)
            {
                this.transform.rotation = Quaternion.LookRotation(FightDir);
            }
        }
        else
        {
            // With no point, the caster's own position is used, so TYPE 1 and TYPE 4 effects
            // appear at the caster.
            attactPos = this.transform.position;
        }

        int skillActionIndex = 0;
        if (isAlive)
        {
            string sound = string.Empty;
            for (int skillEffectIndex = 0; skillEffectIndex < skillInfo.skillEffects.Count; skillEffectIndex++)
            {
                Skilleffect skillEffect = skillInfo.skillEffects[skillEffectIndex];
                if (LocalSetting.SysSetting.HideOtherEffect || !bShowModel)
                {
                    if (!PlayerManager.Instance.IsMainPlayer(this.ID) &&
                     SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_ARENAPUBLIC &&
                     SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_LEVELARENA &&
                     SceneManager.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_EXPRESS)
                    {
                        continue;
                    }
                }
                if (skillEffect.TargetType == 2)//atttack
                {
                    if (attactPos == Vector3.zero)
                    {
                        continue;
                    }
                }
                sound = skillEffect.Sound;
                switch (skillEffect.TYPE)
                {
                    // TYPE 1 plays at the point. TYPE 2 flies for the full LastTime. TYPE 3
                    // attaches to the caster, and TYPE 4 travels from the caster's bind point to
                    // the point.
                    case 1:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, attactPos, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, User.transform.localRotation, sound, skillEffect.DelayTime, skillEffect.Scale));
                        break;
                    case 2:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, User.transform, FightDir, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, skillEffect.Speed, skillEffect.MaxDistance, User.transform.localRotation, sound, skillEffect.DelayTime, skillEffect.Scale));
                        break;
                    case 3:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, User.transform, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, User.transform.localRotation, sound, skillEffect.DelayTime, User, 1, 0, skillEffect.Scale));
                        break;
                    case 4:
                        StartCoroutine(EffectManager.Instance.PlayerEffect(skillEffect.EffectID, GetBindPos(skillEffect.BindPos), attactPos, skillEffect.LastTime, skillEffect.bLoop == 1 ? true : false, skillEffect.Speed, skillEffect.MaxDistance, transform.localRotation, sound, skillEffect.DelayTime, skillEffect.Scale));
                        break;

                }
            }


            if (skillInfo.skillActions.Count > 1)
            {
                skillindex++;
                if (skillindex >= skillInfo.skillActions.Count || skillindex < 0)
                {
                    skillindex = 0;
                }
                skillActionIndex = skillindex;
                // The cast to Player is made only after the type check, so monsters skip this.
                if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER && ((Player)this).byOccupation == 1)
                {
                    if (IsMain || SceneManager.Instance.InFightShow)
                    {
                        // Occupation 1's step effect 113 + skillindex is delayed 0.35, 0.2 or 0.5
                        // s for steps 0 to 2. It shows only for the main player or during fight
                        // show.
                        float skilltime = 0;
                        if (skillindex == 0)
                        {
                            skilltime = 0.35f;
                        }
                        if (skillindex == 1)
                        {
                            skilltime = 0.2f;
                        }
                        if (skillindex == 2)
                        {
                            skilltime = 0.5f;
                        }

                        StartCoroutine(EffectManager.Instance.PlayerEffect(113 + skillindex, transform.position, 2, false, User.transform.localRotation, string.Empty, skilltime, 1.0f));
                    }
                }
            }

            SetAttack(true);
            if (skillInfo.skillActions.Count > 0)
            {
                // Here a looping action gets SkillLastTime and a non-looping one gets none.
                if (skillInfo.skillActions[skillActionIndex].SkillAction_bLoop == 1)
                {

                    if (animator != null)
                    {
                        animator.SetAttack(skillInfo.skillActions[skillActionIndex].ActionID, SkillLastTime);
                    }
                }
                else
                {
                    if (animator != null)
                    {
                        animator.SetAttack(skillInfo.skillActions[skillActionIndex].ActionID);
                    }

                }
            }
        }
        SkillWaitTime = SkillLastTime;
        if (skillInfo.skillActions.Count > 0)
        {
            if (skillInfo.skillActions[skillActionIndex].SkillAction_bLoop != 1)
            {
                SkillWaitLoop = true;
            }
            else
            {
                SkillWaitLoop = false;
            }
        }
    }

    /// <summary>
    /// Plays a skill against the given target with auto-play set, with no caster-side combo or
    /// shake handling.
    /// </summary>
    public void PlaySkillClient(int skillID, int lv, Role target)
    {
        SkillModel tmodel = DataManager.Instance.GetSkillByID(skillID, lv);
        playSkill(tmodel, lv, this, target, true);
    }

    #region
    /// <summary>
    /// Per-frame countdown of the skill timer in milliseconds (deltaTime * 1000). For example, 800
    /// ms at 60 fps lasts about 48 frames. At expiry it clears the busy flags. If canUseSkill was
    /// off, it also stops a non-looping action, ends the attack state, and allows casting again.
    /// </summary>
    public void UpdateSkillWait()
    {
        if (bSkillWait)
        {
            if (SkillWaitTime > 0.01f)
            {
                SkillWaitTime -= Time.deltaTime * 1000;
            }
            else
            {
                bSkillWait = false;
                bSkillDo = false;
                if (!canUseSkill)
                {
                    bSkillFindWay = false;
                    if (SkillWaitLoop && animator != null)
                    {
                        animator.StopAction();
                    }

                    canUseSkill = true;
                    SetAttack(false);
                    curSkillAction = 0;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Per-frame countdown of the combo window in seconds. Once it is at or below 0.01 the combo
    /// index resets, so a normal attack more than 2 s after the last one starts from the first
    /// action.
    /// </summary>
    protected void UpdateNormalCambom()
    {

        normalContinueAttactTime -= Time.deltaTime;

        if (normalContinueAttactTime <= 0.01f)
        {
            skillindex = -1;
        }
    }

    #region
    public bool BMiss(int type)
    {
        return ((type & HURT_MISS) != 0);
    }

    public bool BCrit(int type)
    {
        return ((type & HURT_CRIT) != 0);
    }

    public bool BBlock(int type)
    {
        return ((type & HURT_BLOCK) != 0);
    }

    public bool BInvincible(int type)
    {
        return ((type & HURT_INVINCIBLE) != 0);
    }


    public bool BPenetrate(int type)
    {
        return ((type & HURT_PENETRATE) != 0);
    }

    public bool BSputter(int type)
    {
        return ((type & HURT_SPUTTER) != 0);
    }

    /// <summary>
    /// Shows a white damage number at the top right.
    /// </summary>
    public void ShowHurt(int hurtnum)
    {
        hurtText.Add("-" + hurtnum.ToString(), Color.white, 0.0f, ShowHUDType.TOPRIGHT);
    }

    public bool BHRETURN(int type)
    {
        return ((type & HURT_RETURN) != 0);
    }
    #endregion

    /// <summary>
    /// Coroutine that shows hit results for one hit after an optional delay in seconds; delays
    /// below 0.01 show at once. Zero means a plain number. Each set flag adds its own label, so one
    /// hit can show several lines.
    /// </summary>
    public IEnumerator OnHurt(int bDodge, int hurtValue, int UcHarmabsorb, int mitigation, float delay = 0f)
    {
        if (delay >= 0.01f)
        {
            yield return new WaitForSeconds(delay);
        }

        // A monster's hurt sound plays unless the type is exactly the miss flag. A miss combined
        // with another flag still plays it.
        if (!LocalSetting.SysSetting.CloseMusic && bDodge != HURT_MISS)
        {
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                MonsterBase mobj = ((Monster)this).Baseinfo;
                if (mobj != null && !string.IsNullOrEmpty(mobj.HurtSound))
                {
                    SoundManager.Instance.PlaySoundForce(mobj.HurtSound);
                }
            }
        }

        ShowHUDType showT = ShowHUDType.TOPRIGHT;
        if (bDodge == 0)
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPRIGHT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            // Monsters flinch only while alive and not casting, so a skill animation is not cut
            // off.
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER && isAlive && !bSkillDo)
            {
                if (animator != null)
                {
                    animator.SetHurt();
                }
            }

            // The main player's own damage shows in red; damage on others shows in white.
            if (IsMain)
            {
                hurtText.Add("-" + hurtValue.ToString(), new Color(200f / 255f, 20f / 255f, 20f / 255f), 0.0f, showT);
            }
            else
            {
                hurtText.Add("-" + hurtValue.ToString(), Color.white, 0.0f, showT);
            }
        }
        if (BMiss(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            hurtText.Add(DataManager.Instance.GetString(700073), Color.white, 0.0f, showT);
        }
        if (BCrit(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPRIGHT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER && isAlive && !bSkillDo)
            {
                if (animator != null)
                {
                    animator.SetHurt();
                }
            }

            // A crit on anyone but the main player is labelled, coloured yellow, and shakes the
            // main player's view along X.
            if (IsMain)
            {
                hurtText.Add("-" + hurtValue.ToString(), Color.white, 0.0f, showT);
            }
            else
            {
                hurtText.Add("[ffffff]" + DataManager.Instance.GetString(710081) + "[-] -" + hurtValue.ToString(), Color.yellow, 0.0f, showT);
                PlayerManager.Instance.GetMainPlayer().SetShake(-0.2f, 0.2f, 0.05f, -1, EShakeType.SHAKE_X);
            }
        }

        if (BBlock(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            hurtText.Add(DataManager.Instance.GetString(710168), Color.yellow, 0.0f, showT);
        }

        if (BInvincible(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            hurtText.Add(DataManager.Instance.GetString(720334), Color.yellow, 0.0f, showT);
        }


        if (BPenetrate(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            hurtText.Add(DataManager.Instance.GetString(720265) + " -" + hurtValue.ToString(), Color.yellow, 0.0f, showT);
        }
        if (BSputter(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            hurtText.Add(DataManager.Instance.GetString(720266) + " -" + hurtValue.ToString(), Color.yellow, 0.0f, showT);
        }

        if (BHRETURN(bDodge))
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            else
            {
                showT = ShowHUDType.TOPRIGHT;
            }

            hurtText.Add(DataManager.Instance.GetString(720335) + " -" + hurtValue.ToString(), Color.yellow, 0.0f, showT);
        }

        // Absorb text wins over mitigation text. showT carries over from the last flag block, and
        // only the absorb case moves it to the left for the main player.
        if (UcHarmabsorb > 0)
        {
            if (IsMain)
            {
                showT = ShowHUDType.TOPLEFT;
            }
            hurtText.Add(DataManager.Instance.GetString(700060) + "  " + UcHarmabsorb, Color.white, 0.0f, showT);
        }
        else if (mitigation > 0)
        {
            hurtText.Add(DataManager.Instance.GetString(720264) + "  " + mitigation, Color.white, 0.0f, showT);
        }
    }

    /// <summary>
    /// Shows a "+N" gain at the top left. Zero, negative values, and a missing HUD text show
    /// nothing.
    /// </summary>
    public void ShowRecoverInfo(int HpMp, Color showcolor)
    {
        if (HpMp <= 0 || hurtText == null)
        {
            return;
        }

        string strValue = "+" + HpMp.ToString();

        hurtText.Add(strValue, showcolor, 0.0f, ShowHUDType.TOPLEFT);
    }

    public void ShowMoneyInfo(int money)
    {
        if (hurtText != null)
        {
            string strValue = "[ffffff]" + DataManager.Instance.GetString(710113) + "[-]" + "+" + money.ToString();
            hurtText.Add(strValue, Color.yellow, 0.0f, ShowHUDType.TOPLEFT);
        }
    }
    /// <summary>
    /// Shows a looked-up string as a 3-second talk bubble. An empty string adds nothing, but the
    /// bubble is still placed 30 units up.
    /// </summary>
    public void OnTalk(int strid)
    {
        string sbuff = DataManager.Instance.GetString(strid);
        if (!sbuff.Equals(string.Empty))
        {
            talkText.Add(sbuff, Color.white, 3.0f, ShowHUDType.TALK);
        }
        talkText.transform.localPosition = new Vector3(0, 30f, 0);
    }
    public void OnTalk(string str)
    {
        if (!str.Equals(string.Empty))
        {
            talkText.Add(str, Color.white, 3.0f, ShowHUDType.TALK);
        }
        talkText.transform.localPosition = new Vector3(0, 30f, 0);
    }

    /// <summary>
    /// Sets HP to 0 through ChangeHp so the bars update, and marks the role dead. For monsters it
    /// plays the death sound. If the role was selected, it stops normal-attack targeting and drops
    /// the selection, then starts EDeath.
    /// </summary>
    public void OnDeath()
    {
        ChangeHp(0);
        SetIsAlive(false);
        if (!LocalSetting.SysSetting.CloseMusic)
        {
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                MonsterBase mobj = ((Monster)this).Baseinfo;
                if (mobj != null && !string.IsNullOrEmpty(mobj.DeathSound))
                {
                    SoundManager.Instance.PlaySoundForce(mobj.DeathSound);
                }
            }
        }
        if (UIManager.Instance.SelectObject != null && ID == UIManager.Instance.SelectObject.ID)
        {
            if (DataManager.Instance.bNomalSkill)
            {
                DataManager.Instance.bNomalSkill = false;
            }
            UIManager.Instance.CancelSelectObject();
        }

        StartCoroutine(EDeath());
    }

    /// <summary>
    /// Stops movement and plays the death animation; the main player also gets a death sound. For
    /// monsters it then clears buffs and HUD, sinks the body and removes the role from RoleManager,
    /// about 1 s apart each. Players are not removed here.
    /// </summary>
    private IEnumerator EDeath()
    {
        SetIsAlive(false);
        moveController.StopMove();
        if (HasModel)
        {
            if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER)
            {
                animator.SetDeath();
            }
            else if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
            {
                if (((Monster)this).Baseinfo != null && ((Monster)this).Baseinfo.BThreeactions == 1)
                {
                    animator.SetMonsertThreeDeath();
                }
                else
                {
                    animator.SetMonsertDeath();
                }
            }
        }
        if (isMain)
        {
            SoundManager.Instance.PlaySoundForce("p_sound806");
        }
        if (Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
        {
            if (((Monster)this).Baseinfo != null && ((Monster)this).Baseinfo.ClientType == 2)
            {
                if (SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ONEPLAYE ||
                    SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_EXPMORE_ZONE ||
                    SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_GUILD_BOSS ||
                    SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_WORLD_BOSS ||
                    SceneManager.Instance.CurSceneType == SCENETYPE.ROOM_TEAM_ZONE)
                {
                    // Half-speed time on a ClientType 2 monster's death in the listed scenes.
                    // WaitForSeconds uses scaled time, so the next 1 s wait takes about 2 real
                    // seconds.
                    Time.timeScale = 0.5f;
                }
            }

            yield return new WaitForSeconds(1f);

            // Normal speed is restored after the slowed wait.
            if (((Monster)this).Baseinfo != null && ((Monster)this).Baseinfo.ClientType == 2 && Time.timeScale != 1.0f)
            {
                Time.timeScale = 1.0f;
            }

            ClearBuff();
            ClearHUD();

            yield return new WaitForSeconds(1f);

            StartCoroutine(GoDown());

            yield return new WaitForSeconds(1f);

            RoleManager.Instance.DeletRole(this.ID, (uint)Type);

        }
    }

    public void SetIsAlive(bool alive)
    {
        isAlive = alive;
    }

    /// <summary>
    /// Removes effects and buffs at once, with no animation or removal from RoleManager.
    /// </summary>
    public void Death()
    {
        DestroyEffect();
        ClearBuff();
    }

    /// <summary>
    /// HP is unsigned, so this fires only at exactly 0. The main player is never killed through
    /// this check.
    /// </summary>
    public void CheckIsAlive()
    {
        if (!isMain && wHp <= 0)
            OnDeath();
    }

    /// <summary>
    /// Hides or shows the model. It toggles the main and "Down" skinned renderers and the hand
    /// binds, moves the GameObject between the "HidePlayer" and "Player" layers, and hides or shows
    /// the head HUD.
    /// </summary>
    private void SetHide(bool bHide)
    {
        if (MainModel != null)
        {
            SkinnedMeshRenderer sni = MainModel.GetComponent<SkinnedMeshRenderer>();
            if (sni != null)
            { sni.enabled = !bHide; }
            sni = null;

            if (BindLeftHand != null && BindRightHand != null)
            {
                BindLeftHand.gameObject.SetActive(!bHide);
                BindRightHand.gameObject.SetActive(!bHide);
            }

            Transform down = MainModel.transform.Find("Down");
            if (down != null)
            {
                sni = down.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
                if (sni != null)
                {
                    sni.enabled = !bHide;
                }
            }
        }
        if (bHide)
        {
            gameObject.layer = LayerMask.NameToLayer("HidePlayer");
            if (HasHeadUI && HUDInfo != null) { HUDInfo.Hide(); }
        }
        else
        {
            gameObject.layer = LayerMask.NameToLayer("Player");
            if (HasHeadUI && HUDInfo != null) { HUDInfo.Show(); }
        }
    }

    /// <summary>
    /// Applies a new RoleState by comparing it with the current rState, which is overwritten only
    /// at the end so each transition is seen once. Hiding toggles on entering or leaving
    /// STATE_HIDE. Monsters get only the combat warn pose. Players also handle sitting and gauge.
    /// </summary>
    public void ChangeState(int state)
    {
        Role tmp = this;
        if (rState != RoleState.STATE_HIDE && state == (int)RoleState.STATE_HIDE)
        {
            SetHide(true);
        }
        else if (rState == RoleState.STATE_HIDE && state != (int)RoleState.STATE_HIDE)
        {
            SetHide(false);
        }

        switch (Type)
        {
            case BaseObject.OBJECT_TYPE.NTYPE_MONSTER:
                if (animator != null)
                {
                    if (state == (int)RoleState.STATE_COMBAT)
                    {
                        animator.SetWarn(true);
                    }
                    else
                    {
                        animator.SetWarn(false);
                    }
                }
                break;
            case BaseObject.OBJECT_TYPE.NTYPE_PLAYER:

                // Leaving the sitting state puts the weapon back, destroys the effect in
                // mxEffectIndex, ends the practice animation and resets the name height. Sitting
                // again from sitting runs this and then the start block below.
                if (rState == RoleState.STATE_SITDOWN)
                {
                    ((Player)tmp).SetWeaponShow(true);
                    EffectManager.Instance.DestroyEffectInIndex(mxEffectIndex);
                    if (animator != null)
                    {
                        animator.EndPractice();
                    }

                    SetNameHight(-1);
                }

                if (state == (int)RoleState.STATE_SITDOWN)
                {
                    if (animator != null)
                    {
                        animator.StartPractice();
                    }

                    ((Player)tmp).SetWeaponShow(false);
                    if (!LocalSetting.SysSetting.HideOtherEffect)
                    {
                        EffectManager.Instance.PlaySimpleOnRole(70, this, 3, -1.0f, true, 4);
                    }

                    SetNameHight(2);
                }

                // Entering the gauge state hides the weapon. Leaving it hides the main player's
                // progress bar, resets the animation and shows the weapon.
                if (rState != RoleState.STATE_GUAGE && state == (int)RoleState.STATE_GUAGE)
                {
                    bGuagiing = true;
                    ((Player)tmp).SetWeaponShow(false);
                }
                else if (rState == RoleState.STATE_GUAGE && state != (int)RoleState.STATE_GUAGE)
                {
                    bGuagiing = false;

                    if (((Player)tmp).IsMain)
                    {
                        UIManager.Instance.HideProgressbar();
                    }

                    if (((Player)this).animator != null)
                        ((Player)this).animator.SetDefault();

                    ((Player)tmp).SetWeaponShow(true);
                }

                if (animator != null)
                {
                    if (state == (int)RoleState.STATE_COMBAT)
                    {
                        animator.SetWarn(true);
                    }
                    else
                    {
                        animator.SetWarn(false);
                    }
                }
                break;
        }
        rState = (RoleState)state;
    }

    /// <summary>
    /// Fraction of HP for the bar, for players and monsters only; other types get 0. Zero max or
    /// current HP gives 0, and 250 of 1000 gives 0.25.
    /// </summary>
    public float curHpBarValue()
    {
        float fRet = 0.0f;
        if (Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER || Type == BaseObject.OBJECT_TYPE.NTYPE_MONSTER)
        {
            if (maxHp <= 0 || wHp <= 0)
            {
                return 0.0f;
            }

            fRet = (float)wHp / maxHp;
        }
        return fRet;
    }

    /// <summary>
    /// Text such as "250/1000".
    /// </summary>
    public string CurHPMaxHpValue()
    {
        return wHp + "/" + maxHp;
    }

    public string CurHpValue()
    {
        return wHp.ToString();
    }

    protected void ClearBuff()
    {
        BuffManager.Instance.CleanBuffByRole(ID);
    }

    /// <summary>
    /// Locks the buff dictionary while replaying the visual effect of every buff on this role.
    /// </summary>
    protected void ShowBuffEffect()
    {
        lock (BuffManager.Instance.basicBuffDic)
        {
            Dictionary<long, BasicBuff> tmpDic = BuffManager.Instance.GetBuffDicByRoleID(ID);
            foreach (BasicBuff tmpBasicBuff in tmpDic.Values)
            {
                tmpBasicBuff.PlayEffect(this);
            }
        }
    }

    /// <summary>
    /// Loops the action and marks the animator state as Other. Without an animator nothing happens.
    /// </summary>
    public void PlayAction(int actionid)
    {
        if (animator == null)
        {
            return;
        }

        animator.PlayLoop(actionid);
        animator.SetCurState(AnimatorState.Other);
    }

    /// <summary>
    /// Loops for the given time or plays once, then marks the state as Other.
    /// </summary>
    public void PlayAction(int actionid, bool bLoop, float time)
    {
        if (animator == null)
        {
            return;
        }

        if (bLoop)
            animator.PlayLoop(actionid, time);
        else
            animator.Play(actionid);
        animator.SetCurState(AnimatorState.Other);
    }

    #region
    /// <summary>
    /// Applies a new HP value. The main player sees gains, the HP bar and a low-HP warning. A
    /// selected target updates the top bar and is deselected at 0. Equal values return at once.
    /// </summary>
    public void ChangeHp(uint hp)
    {
        Role tmp = this;
        if (hp == this.wHp)
        {
            return;
        }

        // uint subtraction wraps in the default unchecked context, so the test passes for any
        // change. A drop from 100 to 90 gives 4294967286, which casts to -10, and ShowRecoverInfo
        // ignores it. Only gains show as "+N".
        if ((hp - this.wHp > 0) && IsMain)
        {
            ShowRecoverInfo((int)(hp - this.wHp), Color.green);
        }

        wHp = hp;

        if (wHp == 0)
        {
            SetIsAlive(false);
        }

        if (IsMain)
        {
            UIManager.Instance.UpdateHpBar();
            ((Player)tmp).ChekcHpMp();

            // Warning shows at 10% HP or less while still alive. With maxHp 1000, 100 HP gives 0.1
            // and shows it.
            if (((1.0f * wHp) / maxHp) <= 0.1f && wHp > 0)
            {
                UIManager.Instance.DeathspShow(true);
            }
            else
            {
                UIManager.Instance.DeathspShow(false);
            }
        }

        if (UIManager.Instance.SelectObject != null && ID == UIManager.Instance.SelectObject.ID)
        {
            UIManager.Instance.UpdateTopHp();
            if (wHp <= 0)
            {
                DataManager.Instance.bNomalSkill = false;
                UIManager.Instance.CancelSelectObject();
            }
        }
    }

    /// <summary>
    /// Sets HP straight to max with no UI update.
    /// </summary>
    public void reHpMax()
    {
        wHp = maxHp;
    }

    public void reMpMax()
    {
        wMp = maxMp;
    }

    /// <summary>
    /// Same rules as ChangeHp, for MP, with a blue gain colour. The main player's skill icons
    /// refresh because skill costs depend on MP.
    /// </summary>
    public void ChangeMp(uint mp)
    {
        Role tmp = this;
        if (mp == this.wMp)
        {
            return;
        }

        if ((mp - this.wMp > 0) && isMain)
        {
            ShowRecoverInfo((int)(mp - this.wMp), new Color(0f, 0.44f, 0.87f));
        }

        wMp = mp;

        if (IsMain)
        {
            UIManager.Instance.UpdateMpBar();
            UIManager.Instance.UpdataAllSkillItemIcon();
            ((Player)tmp).ChekcHpMp();
        }
    }

    /// <summary>
    /// Payloads under six bytes log an error. Longer payloads are accepted and change no state.
    /// </summary>
    public void UpdateState(byte[] data)
    {

        if (data.Length < 6)
        {
            Helper.LogError("Limit state data is error.");
            return;
        }

    }

    /// <summary>
    /// Stores the new level. For the main player it plays the level-up effect and refreshes the exp
    /// bar and level text, and from level 15 shows quest tracking. It then runs the guide for each
    /// level gained: 12 to 15 calls OnGuide for 13, 14 and 15.
    /// </summary>
    public void ChangeLevel(int level)
    {
        int oldLevel = byLevel;
        byLevel = (byte)level;

        if (isMain)
        {
            EffectManager.Instance.PlaySimpleOnRole(2004, this, 3, 10f, false, 1);
            UIManager.Instance.SetExpBar();

            UIManager.Instance.setCharacterLv(byLevel);

            if (byLevel >= 15)
            {
                UIManager.Instance.ShowQuestTrack();
            }
            for (int i = oldLevel + 1; i <= byLevel; i++)
            {
                UIManager.Instance.OnGuide(i);
            }
        }
    }
    #endregion

    /// <summary>
    /// Empties the damage text, the head HUD and the talk text.
    /// </summary>
    protected void ClearHUD()
    {
        hurtText.ClearAll();
        HUDInfo.Clear();
        talkText.ClearAll();
    }

}
