/*
 * Drives one skill button: it shows the skill icon, a cooldown fill on a slider and a grey or
 * white ready tint, and sends the skill to the main player when clicked. SetData loads the skill
 * and its cooldown start. Every frame, Update works out the remaining time from server time, lets
 * the main player's crazy state cancel it, and once it ends shows the shared public cooldown from
 * DataManager. A true bCoolDown means ready, and OnClick fires a skill only then and once the
 * click throttle has run down.
 */
using UnityEngine;
using com.game.proto;

public class Item_Skill : MonoBehaviour
{
    UISprite sprIcon;
    UISlider skillSlider;
    GameObject coolsprite;
    /// <summary>
    /// Server time at which the cooldown started. Elapsed time is ServerTime minus this value.
    /// </summary>
    private long CoolDownTime = 0;
    /// <summary>
    /// Despite its name, true means the skill is ready to use.
    /// </summary>
    private bool bcoolDown = false;
    /// <summary>
    /// Click throttle in seconds. It is set to 1 on use and lowered every frame, and a click is
    /// accepted again once it reaches 0.5 or less, about half a second later.
    /// </summary>
    private float keyDownTime = 0;
    /// <summary>
    /// Remaining cooldown in skillCDTime's units. Update lowers it by deltaTime * 1000 each frame,
    /// so it counts milliseconds.
    /// </summary>
    private float useTime = 0;
    SkillInfo skillInfo = null;
    SkillModel skillModel = null;

    /// <summary>
    /// Lets InitCompnent look up the child widgets only once, while still resetting the icon and
    /// fill on every call.
    /// </summary>
    bool bInit = false;

    bool bCoolDown
    {
        get { return bcoolDown; }
        set { bcoolDown = value; }
    }

    float KeyDownTime
    {
        get { return keyDownTime; }
        set { keyDownTime = value; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        InitCompnent();
        bCoolDown = false;
    }

    /// <summary>
    /// 设置Cd
    /// </summary>
    /// <param name="Time"></param>
    public void SetCoolDownTime(long Time)
    {
        CoolDownTime = Time;
        _SetCoolDownTime();
    }

    /// <summary>
    /// 开始时间限制
    /// </summary>
    private void _SetCoolDownTime()
    {
        if (skillInfo == null)
            return;
        // For example, a skillCDTime of 5000 that started 2000 ago gives a useTime of 3000.
        // Readiness here needs elapsed time strictly greater than the cooldown.
        float Now = UnitySingleton<GameApp>.Instance.ServerTime - CoolDownTime;
        if (Now >= skillInfo.skillCDTime)
            useTime = 0;
        else
            useTime = skillInfo.skillCDTime - Now;

        Helper.LogError("技能时间:" + useTime + "当前时间:" + UnitySingleton<GameApp>.Instance.ServerTime);
        bCoolDown = (Now > skillInfo.skillCDTime) ? true : false;
    }

    /// <summary>
    /// 清除CD
    /// </summary>
    public void ClearCD()
    {
        // Marks the slot ready and empties the fill. Update still derives useTime from
        // CoolDownTime on every frame.
        skillSlider.value = 0;
        bCoolDown = true;
        UpdateSkillIconColor();
    }

    /// <summary>
    /// 清除CD，隐藏图标
    /// </summary>
    public void Clear()
    {
        // Hides the icon and drops skillInfo, which makes Update and OnClick return early.
        bCoolDown = true;
        sprIcon.gameObject.SetActive(false);
        skillSlider.value = 0;
        skillInfo = null;
    }

    // 初始化组件
    private void InitCompnent()
    {
        if (!bInit)
        {
            sprIcon = transform.FindChild("Sprit_Icon").GetComponent<UISprite>();
            skillSlider = transform.FindChild("Slider_Skill").GetComponent<UISlider>();
            coolsprite = skillSlider.transform.FindChild("Sprit_CoolDown").gameObject;
        }

        bInit = true;
        sprIcon.gameObject.SetActive(true);
        skillSlider.value = 0;
    }

    /// <summary>
    /// 设置技能信息
    /// </summary>
    public void SetData(SkillInfo ski)
    {
        InitCompnent();
        sprIcon.gameObject.SetActive(true);

        // An empty slot, id or level of zero or less, hides the icon and drops the previous
        // skillInfo.
        if (ski == null || ski.skillID <= 0 || ski.skillLv <= 0)
        {
            sprIcon.gameObject.SetActive(false);
            skillInfo = null;
            return;
        }

        this.skillInfo = ski;
        this.skillModel = UnitySingleton<DataManager>.Instance.GetSkillByID(ski.skillID, ski.skillLv);

        CoolDownTime = ski.skillCoolDownTime;

        // Same remaining-time formula as MatchTime. Here a remainder of 0.1 or less already counts
        // as ready.
        float Now = UnitySingleton<GameApp>.Instance.ServerTime - CoolDownTime;
        if (Now >= ski.skillCDTime)
            useTime = 0;
        else
            useTime = ski.skillCDTime - Now;

        if (useTime > 0.1f)
            bCoolDown = false;
        else
            bCoolDown = true;

        if (bCoolDown)
            skillSlider.value = 0;

        sprIcon.gameObject.SetActive(true);
        sprIcon.spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(ski.skillID, ski.skillLv).SkillIconName;
        UpdateSkillIconColor();
    }

    // 使用技能
    void OnClick()
    {
        // NGUI calls OnClick when the button is clicked. The checks run in order, and any failing
        // one stops the use: a non-zero GraphicsID on the main player (shows a tip), no skill, a
        // level arena before the fight starts, and safe-walk state (shows a tip).
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GraphicsID != 0)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(UIManager.TipType.Notice, UnitySingleton<DataManager>.Instance.GetString(700015));
            return;
        }

        if (skillInfo == null)
            return;

        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA)
        {
            if (UnitySingleton<SceneManager>.Instance.isBeginFight == false)
            {
                return;
            }
        }


        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().CheckSafeWalk())
        {
            UnitySingleton<UIManager>.Instance.ShowTip(UIManager.TipType.Notice, UnitySingleton<DataManager>.Instance.GetString(720270));
            return;
        }


        // Fires only when the skill is ready and the throttle allows. It stops path finding and
        // auto-move first, sets the normal attack timer when bNomalSkill is on, stores the id in
        // PlayerWantUse, and a manual use turns auto-fight off.
        if ((bCoolDown) && KeyDownTime <= 0.5)
        {
            KeyDownTime = 1;
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().IsFindWay)
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopFindWay();
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().StopAutoMove();
            }

            if (UnitySingleton<DataManager>.Instance.bNomalSkill)
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetNormalAttackTime();
            }
            UnitySingleton<DataManager>.Instance.PlayerWantUse = skillInfo.skillID;
            UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UseSkill(skillInfo.skillID, skillInfo.skillLv);

            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().bAutoFight)
            {
                UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetAutoFight(false);
            }
        }
    }

    //显示技能图标颜色
    public void UpdateSkillIconColor()
    {
        // Only a ready skill has its color checked: grey when the main player cannot use
        // skillModel right now, and white otherwise. A skill still cooling keeps its current
        // color.
        if (!bCoolDown)
            return;

        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() == null)
            return;

        if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().EnableToUseSkillNoTip(skillModel))
        {
            sprIcon.color = Color.grey;
        }
        else
        {
            sprIcon.color = Color.white;
        }
    }

    /// <summary>
    /// 技能的时间时刻匹配
    /// </summary>
    private void MatchTime()
    {
        if (skillInfo == null)
            return;
        
        //当前时间-
        float Now = UnitySingleton<GameApp>.Instance.ServerTime - CoolDownTime;
        if (Now >= skillInfo.skillCDTime)
            useTime = 0;
        else
            useTime = skillInfo.skillCDTime - Now;
    }

    /// <summary>
    /// 刷新技能No Cd
    /// </summary>
    public void CrazyNoCd()
    {
        if (UnitySingleton<UIManager>.Instance.IsMainScene && UnitySingleton<PlayerManager>.Instance != null
              && UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
        {
            // While the main player is in crazy state, the cooldown is cancelled for every skill
            // except id 70193. Update calls this after MatchTime, so the fill uses the zeroed
            // useTime on that frame.
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().BCrazyState() && skillInfo.skillID != 70193)
            {
                CoolDownTime = 0;
                useTime = 0;
            }
        }
    }

    void Update()
    {
        UpdateKeyDownTime();

        if (skillSlider == null || skillInfo == null)
            return;

        MatchTime();

        CrazyNoCd();

        // While the skill's own cooldown runs, the fill is the remaining time over the total; for
        // example, 3000 of 5000 gives 0.6.
        if (useTime > 0.01)
        {
            skillSlider.value = 1.0f * useTime / skillInfo.skillCDTime;
            useTime -= Time.deltaTime * 1000;
        }
        else
        {
            if (skillInfo == null)
                return;

            // Once the skill's own cooldown is over, an unfinished shared public cooldown keeps
            // the slot not ready and shows its remaining fraction of CoolPublicTime. When it ends,
            // CoolPublicTime is reset to 0 in DataManager, the fill empties and the slot becomes
            // ready.
            if (UnitySingleton<DataManager>.Instance.PublicCDTime > UnitySingleton<GameApp>.Instance.ServerTime)
            {
                bCoolDown = false;
                skillSlider.value = 1.0f * (UnitySingleton<DataManager>.Instance.PublicCDTime - UnitySingleton<GameApp>.Instance.ServerTime) / (UnitySingleton<DataManager>.Instance.CoolPublicTime * 1.0f);
            }
            else
            {
                UnitySingleton<DataManager>.Instance.CoolPublicTime = 0;
                skillSlider.value = 0;
                bCoolDown = true;
                UpdateSkillIconColor();
            }
        }
    }

    /// <summary>
    /// 克隆公共数据
    /// </summary>
    public void CloneBasicInfo(Item_Skill skillItem)
    {
        // Copies only the ready flag, not the skill data or the timers.
        bCoolDown = skillItem.bCoolDown;
    }

    /// <summary>
    /// 刷新按键间隔时间
    /// </summary>
    private void UpdateKeyDownTime()
    {
        KeyDownTime -= Time.deltaTime;
    }

    public void SetBSilence(bool bSlience)
    {
        // The icon and the cooldown overlay are shown or hidden together by the flag.
        sprIcon.gameObject.SetActive(bSlience);
        coolsprite.SetActive(bSlience);
    }
}
