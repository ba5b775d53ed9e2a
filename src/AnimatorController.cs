/*
 * Drives a character's Animator by turning gameplay calls (move, attack, hurt, death, practice,
 * mount, wing) into integer action IDs for its "iAction" parameter, with a parallel path for a
 * mount Animator and a "WingState" parameter on a wing Animator. Requests go through SetAction and
 * Enqueue into a list that refuses a repeat of its last entry, and LateUpdate writes at most one
 * queued ID per frame. When the transition mapped to the pending ID appears, LateUpdate queues 0
 * to reset the parameter. CurState, set both by calls and by the animator's current state hash,
 * gates later requests such as idling and running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Records the latest queued action: Index is the step number taken from curStep, ActionID the
/// value sent to "iAction", and LastTime a duration; a default-constructed value has Index 0 and
/// Loop false.
/// </summary>
public struct ActionInfo
{
	public int Index;
	public int ActionID;
	public float Speed;
	public float LastTime;
	/// <summary>
	/// Explicit loop flag; the Loop property also treats a positive LastTime as looping.
	/// </summary>
	private bool loop;

	public ActionInfo( int index, int id, float Speed, float LastTime, bool bLoop )
	{
		this.Index = index;
		this.Speed = Speed;
		this.LastTime = LastTime;
		this.ActionID = id;

		this.loop = bLoop;
	}

	/// <summary>
	/// Reports looping when the flag is set or LastTime exceeds 0.001, so a one-shot action queued
	/// with a duration, e.g. loop false and LastTime 2.0, still counts as looping until Loop is set
	/// false.
	/// </summary>
	public bool Loop
	{
		get
		{ 
			return loop || LastTime > 0.001f;
		}

		set
		{
			this.loop = value;

			// Clearing the flag also sets LastTime to -1, so after Loop = false the getter returns
			// false even if a duration had been set.
			if ( !loop )
				LastTime = -1;
		}
	}

	/// <summary>
	/// Returns to the empty action: Index -1 and LastTime -1 with the flag off, so Loop reads false
	/// and Index fails the Index &gt; 0 test in OnChange.
	/// </summary>
	public void Clear()
	{
		Index = -1;
		Speed = 1.0f;
		LastTime = -1;
		ActionID = 0;
		loop = false;
	}
}

public class AnimatorController : MonoBehaviour
{	
	const int ID_ATK1		= 1;
	const int ID_ATK2		= 2;
	const int ID_ATK3		= 3;
	const int ID_ATK4		= 4;
	const int ID_ATK5		= 5;
	const int ID_ATK6		= 6;
	const int ID_ATK7		= 7;
	const int ID_ATK8		= 8;
	const int ID_ATK9		= 9;
	const int ID_ATK10		= 10;
    const int ID_PICK		= 101;
    const int ID_FLY        = 102;
    const int ID_STAND		= 1001;
    const int ID_FSTAND		= 1002;
    const int ID_RUN		= 1003;
    const int ID_DEATH		= 1004;
    const int ID_HURT		= 1005;
    const int ID_FRUN       = 1006;
    const int ID_SWITCH1    = 3000;
    const int ID_SWITCH2    = 3001;
    const int ID_DIYER      = 3002;
    const int ID_MountStand = 9001;
    const int ID_MountRun = 9002;
    const int ID_MountStand_Motor = 9003;
    const int ID_MountRun_Motor = 9004;
    const int ID_WING_START = 103; //翅膀开场
    const int ID_PRACTICE   = 104; //打座
    const int ID_WING_STAND = 1006; //翅膀站
    const int ID_WING_RUN = 1007; //翅膀跑
    const int mID_MountStand = 9001;
    const int mID_MountRun = 9002;
	/// <summary>
	/// Last speed passed to SetMove; OnMove and WingDefault treat anything above 0.01 as moving,
	/// and Change forces it to 1 when re-sending a run.
	/// </summary>
	public float MyMoveSpeed = 0.0f;
    bool IsMain = false;
    private Dictionary<string,RuntimeAnimatorController> RuntimeAnimatorControllerList=new Dictionary<string,RuntimeAnimatorController>();
    Role rol = null;
    /// <summary>
    /// Set by Init only when an Animator is found; while false, LateUpdate and the hurt, death,
    /// alive, move, attack, stop and warn methods return early.
    /// </summary>
    bool bInit = false;
    /// <summary>
    /// Set by the death methods and cleared by SetAlive or ClearToScene; while true, SetMove and
    /// StopAction return early and SetDefault replays death.
    /// </summary>
    bool bDeath = false;
    /// <summary>
    /// True between InitMount and OutMount; SetIdel returns early, and OnMove and SetState(hash)
    /// use the mount states instead of the on-foot ones.
    /// </summary>
    bool bMount = false;
	Animator animator = null;
    Animator wAnimator = null;
    Animator mountAnimator = null;
    /// <summary>
    /// Chooses which rider loop RoleRideMountAction plays; values other than 1 and 2 make it play
    /// nothing.
    /// </summary>
    int CurMountActionType = 0;  //1  跳马 2 飞机
    /// <summary>
    /// State and transition name hashes filled in Awake; SetState(hash) and OnTest compare the
    /// animator's reported hashes against these.
    /// </summary>
    int hurtState = 0;
    int deathState =0;
    int runState = 0;
    int frunState = 0;
    int standState = 0;
    int fstandState = 0;
    int switch1 = 0;
    int switch2 = 0;
    int diyer = 0;
    int pick = 0;
    int attack1State = 0;
    int attack2State = 0;
    int attack3State = 0;
    int attack4State = 0;
    int attack5State = 0;
    int attack6State = 0;
    int attack7State = 0;
    int attack8State = 0;
    int attack9State = 0;
    int attack10State = 0;
    int mountStand = 0;
    int mountRun = 0;
    int wing = 0;
    int wStand = 0;
    int wRun = 0;

    /// <summary>
    /// Maps state name hashes to action IDs; the attack states map to 1 to 10, the only values
    /// below 100, which is what IsAttack tests.
    /// </summary>
    private Dictionary<int, int> HashID = new Dictionary<int, int>();//动作ID
    /// <summary>
    /// Maps transition name hashes, mostly "AnyState -&gt; X", to the action ID that transition
    /// carries out; LateUpdate uses it to tell when a pending ID has been taken up.
    /// </summary>
    private Dictionary<int, int> HashTranID = new Dictionary<int, int>();
    /// <summary>
    /// Role state behind the last run choice; OnMove compares rol.RState against it to re-send a
    /// run when the role switches between peace and fight while already running.
    /// </summary>
    RoleState oldState = RoleState.STATE_PEACE;
    /// <summary>
    /// Coarse state that gates SetIdel, OnMove and the death methods; setting it to Unknow makes
    /// the next idle or run request be queued again.
    /// </summary>
    AnimatorState CurState = AnimatorState.Stand;
    AnimatorState PreState = AnimatorState.Stand;

    /// <summary>
    /// Latest action that was actually appended to actionIndex; a request refused as a duplicate
    /// leaves it unchanged.
    /// </summary>
    ActionInfo CurAction = new ActionInfo();
    ActionInfo PreAction = new ActionInfo();

    /// <summary>
    /// Next ActionInfo.Index; incremented on every SetAction call, even when Enqueue refuses the
    /// ID.
    /// </summary>
    int curStep = 1;
    /// <summary>
    /// Action ID waiting for its transition; LateUpdate zeroes it and queues 0 once a transition
    /// mapping to it is seen.
    /// </summary>
    int curID = 0;
    /// <summary>
    /// Mount counterpart of curID, matched against the mount animator's transitions.
    /// </summary>
    int curmountID = 0;

    /// <summary>
    /// While true, SetDefault restarts the practice loop instead of choosing stand or run.
    /// </summary>
    bool isPraactice = false;
    int hurtTohurt = 0;
    /// <summary>
    /// Wing flags: isShowWing and isInitWing must both be true for WingRun or WingStand to write,
    /// and isWStand and isWRun remember the last value sent so it is not re-sent on every call.
    /// </summary>
    bool isShowWing = false;
    bool isInitWing = false;
    bool isWStand = false;
    bool isWRun = false;

    /// <summary>
    /// FIFO of pending "iAction" values for the character animator; Enqueue appends only when the
    /// value differs from the last entry, and Dequeue writes one per LateUpdate.
    /// </summary>
    List<int> actionIndex = new List<int>();
    /// <summary>
    /// Same queue for the mount animator, fed by mEnqueue and drained by mDequeue.
    /// </summary>
    List<int> mountactionIndex = new List<int>();
    AnimatorStateInfo mountAnimatorStateInfo;

    /// <summary>
    /// Resets all action state, then binds the Role on this object and the Animator on mainObj; if
    /// mainObj has no Animator, bInit stays false and the guarded methods stay inert.
    /// </summary>
    public void Init( GameObject mainObj )
	{
        Clear();

        rol = GetComponent<Role>();
        if ( rol != null )
        {
            IsMain = rol.isMain;
        }

        animator = mainObj.GetComponent<Animator>();
        if ( animator != null )
        {
            bInit = true;
        }
	}

	/// <summary>
	/// Marks the controller uninitialised before the reset, so Init must run again to re-enable it.
	/// </summary>
	public void Clear()
	{
        bInit = false;
        ClearToScene();
    }

    /// <summary>
    /// Resets queues, counters and flags without touching the bound animators; a mounted role's
    /// mount animator gets the stand ID written directly rather than through mountactionIndex,
    /// which is cleared below.
    /// </summary>
    public void ClearToScene()
    {
        curID = 0;
        curStep = 1;
        bWarn = false;
        bDeath = false;
        isInitWing = false;
        CurAction.Clear();
        PreAction.Clear();
        if ( bMount )
        {
            CurState = AnimatorState.MountStand;
            PreState = AnimatorState.MountStand;
            if ( mountAnimator != null )
            {
                mountAnimator.SetInteger("iAction", ID_STAND);
            }
        }
        else
        {
            CurState = AnimatorState.Stand;
            PreState = AnimatorState.Stand;
        }
        // Zeroed state info makes the next LateUpdate treat any non-zero state hash as a change
        // and re-derive CurState from the animator.
        previousState = new AnimatorStateInfo();
        currentState = new AnimatorStateInfo();
        actionIndex.Clear();
        mountactionIndex.Clear();
        SetIdel();
    }


    /// <summary>
    /// Builds both lookup tables once per component; Dictionary.Add throws on a repeated key, so
    /// each name may appear only once, while values may repeat (fRun and WStand both map to the
    /// same ID).
    /// </summary>
    void Awake()
    {
        standState = Animator.StringToHash("Stand");
        HashID.Add(standState, ID_STAND);

        fstandState = Animator.StringToHash("FStand");
        HashID.Add(fstandState, ID_FSTAND);

        runState = Animator.StringToHash("Run");
        HashID.Add(runState, ID_RUN);

        frunState = Animator.StringToHash("fRun");
        HashID.Add(frunState, ID_FRUN);

        deathState = Animator.StringToHash("Death");
        HashID.Add(deathState, ID_DEATH);

        hurtState = Animator.StringToHash("Hurt");
        HashID.Add(hurtState, ID_HURT);

        switch1 = Animator.StringToHash("Switch1");
        HashID.Add(switch1, ID_SWITCH1);

        switch2 = Animator.StringToHash("Switch2");
        HashID.Add(switch2, ID_SWITCH2);

        diyer = Animator.StringToHash("Diyer");
        HashID.Add(diyer, ID_DIYER);

        attack1State = Animator.StringToHash("Attack1");
        HashID.Add(attack1State, 1);

        attack2State = Animator.StringToHash("Attack2");
        HashID.Add(attack2State, 2);

        attack3State = Animator.StringToHash("Attack3");
        HashID.Add(attack3State, 3);

        attack4State = Animator.StringToHash("Attack4");
        HashID.Add(attack4State, 4);

        attack5State = Animator.StringToHash("Attack5");
        HashID.Add(attack5State, 5);

        attack6State = Animator.StringToHash("Attack6");
        HashID.Add(attack6State, 6);

        attack7State = Animator.StringToHash("Attack7");
        HashID.Add(attack7State, 7);

        attack8State = Animator.StringToHash("Attack8");
        HashID.Add(attack8State, 8);

        attack9State = Animator.StringToHash("Attack9");
        HashID.Add(attack9State, 9);

        attack10State = Animator.StringToHash("Attack10");
        HashID.Add(attack10State, 10);

        pick = Animator.StringToHash("Pick");
        HashID.Add(pick, ID_PICK);

        HashID.Add(Animator.StringToHash("Fly"), ID_FLY);
        HashID.Add(Animator.StringToHash("Think"), ID_PRACTICE);

        wing = Animator.StringToHash("Wing");
        wStand = Animator.StringToHash("WStand");
        wRun = Animator.StringToHash("WRun");
        HashID.Add(wing, ID_WING_START);
        HashID.Add(wStand, ID_WING_STAND);
        HashID.Add(wRun, ID_WING_RUN);

        HashTranID.Add(Animator.StringToHash("AnyState -> Attack1"), 1);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack2"), 2);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack3"), 3);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack4"), 4);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack5"), 5);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack6"), 6);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack7"), 7);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack8"), 8);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack9"), 9);
        HashTranID.Add(Animator.StringToHash("AnyState -> Attack10"), 10);
        HashTranID.Add(Animator.StringToHash("AnyState -> Death"), ID_DEATH);
        HashTranID.Add(Animator.StringToHash("AnyState -> Hurt"), ID_HURT);
        HashTranID.Add(Animator.StringToHash("AnyState -> Stand"), ID_STAND);
        HashTranID.Add(Animator.StringToHash("AnyState -> FStand"), ID_FSTAND);
        HashTranID.Add(Animator.StringToHash("AnyState -> Run"), ID_RUN);
        HashTranID.Add(Animator.StringToHash("AnyState -> fRun"), ID_FRUN);
        HashTranID.Add(Animator.StringToHash("AnyState -> Switch1"), ID_SWITCH1);
        HashTranID.Add(Animator.StringToHash("AnyState -> Switch2"), ID_SWITCH2);
        HashTranID.Add(Animator.StringToHash("AnyState -> Diyer"), ID_DIYER);
        HashTranID.Add(Animator.StringToHash("AnyState -> Pick"), ID_PICK);
        HashTranID.Add(Animator.StringToHash("AnyState -> Fly"), ID_FLY);
        HashTranID.Add(Animator.StringToHash("AnyState -> Think"), ID_PRACTICE);
        HashTranID.Add(Animator.StringToHash("AnyState -> Wing"), ID_WING_START);
        HashTranID.Add(Animator.StringToHash("AnyState -> WStand"), ID_WING_STAND);
        HashTranID.Add(Animator.StringToHash("AnyState -> WRun"), ID_WING_RUN);

        // Bare state names are also accepted as transition keys for run and stand.
        HashTranID.Add(Animator.StringToHash("Run"), ID_RUN);
        HashTranID.Add(Animator.StringToHash("Stand"), ID_STAND);

		HashTranID.Add(Animator.StringToHash("AnyState -> MountStand"), ID_MountStand);
		HashTranID.Add(Animator.StringToHash("AnyState -> MountRun"), ID_MountRun);
        HashTranID.Add(Animator.StringToHash("AnyState -> MountStand02"), ID_MountStand_Motor);
        HashTranID.Add(Animator.StringToHash("AnyState -> MountRun02"), ID_MountRun_Motor);

        // The mStand and mRun hashes are kept in fields because SetState(hash) compares against
        // them while mounted.
        mountStand = Animator.StringToHash("AnyState -> mStand");
        HashTranID.Add(mountStand, mID_MountStand);
        mountRun = Animator.StringToHash("AnyState -> mRun");
        HashTranID.Add(mountRun, mID_MountRun);
        hurtTohurt = Animator.StringToHash("AnyState -> Hurt");
			
        
    }
    /// <summary>
    /// Puts rider and mount into standing together: the rider's loop through RoleRideMountAction,
    /// the mount's through its own queue.
    /// </summary>
    public void SetMountStand()
    {
        RoleRideMountAction(mID_MountStand);
        mPlayLoop(mID_MountStand);
        SetCurState(AnimatorState.MountStand);

    }

    /// <summary>
    /// Picks the resting animation by priority: mount first, then death, then practice, then a
    /// fresh run or stand chosen from MyMoveSpeed.
    /// </summary>
    public void SetDefault()
    {
        if (bMount)
        {
            SetMountStand();
            return;
        }
        if (bDeath)
        {
            SetState(ref CurState, AnimatorState.Death);
            Play(ID_DEATH);
            return;
        }
        if (isPraactice)
        {
            StartPractice();
            return;
        }
        // Unknow makes both OnMove's Run check and IsIdle fail, so OnMove queues a run or stand
        // loop again even if one was already current, subject to SetIdel's own early returns.
        CurState = AnimatorState.Unknow;
        CurAction.ActionID = 9999;
        WingDefault(false);
        OnMove();
    }

    /// <summary>
    /// Clears the flag first so SetDefault does not restart practice.
    /// </summary>
    public void EndPractice()
    {
        isPraactice = false;
        SetDefault();
    }
    /// <summary>
    /// Loops the practice action and marks the state Other, so the role counts as neither idle nor
    /// running for later move requests.
    /// </summary>
    public void StartPractice()
    {
        PlayLoop(ID_PRACTICE);
        SetCurState(AnimatorState.Other);
        isPraactice = true;
    }
    /// <summary>
    /// Switches the body loop to or from its wing variant, loads the wing controller when showing,
    /// then re-sends the wing's run or stand; with bStart the wing's StartEnd flag is set after 1.4
    /// seconds instead of at once.
    /// </summary>
    public void SetWingShow(Transform winTran,bool bShow, bool bStart,string animationName)
    {
        isShowWing = bShow;
        if (bShow)
        {
            InitWing(winTran, animationName);
        }
        SetWingState(bShow);
        isWStand = false;
        WingDefault(bStart);
    }
    /// <summary>
    /// Each branch clears its own sent-flag first, so WingRun or WingStand writes WingState even if
    /// that value was the last one sent.
    /// </summary>
    void WingDefault(bool bStart)
    {
        if (bStart)
        {
            StartCoroutine(StartEnd());
        }
        else { WingEndStart(); }
        if (MyMoveSpeed > 0.01f)
        {
            isWRun = false;
            WingRun();
        }
        else
        {
            isWStand = false;
            WingStand();
        }
    }

    IEnumerator  StartEnd()
    {
        yield return new WaitForSeconds(1.4f);
        WingEndStart();
    }
    /// <summary>
    /// Loads the controller from Resources under "animationController/" and assigns it to the
    /// wing's Animator; an empty name returns before anything changes, leaving isInitWing as it
    /// was.
    /// </summary>
    void InitWing(Transform winTran,string animationName)
    {
        if (string.IsNullOrEmpty(animationName)) return;
        wAnimator = null;
        wAnimator = winTran.GetComponent<Animator>();
        RuntimeAnimatorController  ani= (RuntimeAnimatorController)Resources.Load("animationController/" + animationName);
        if (wAnimator != null)
            wAnimator.runtimeAnimatorController =ani;
         ani = null;
        if (wAnimator != null)
            isInitWing = true;
        else
            Helper.LogError("Not Found this Wing's Animator!");
    }
    /// <summary>
    /// Writes WingState only when the wing is loaded and shown and run was not the last value sent;
    /// WingStand below follows the same rule for stand.
    /// </summary>
    void WingRun()
    {
        if (wAnimator == null) return;
        if (isInitWing && isShowWing && !isWRun)
        {
            wAnimator.SetInteger("WingState", ID_WING_RUN);
            isWRun = true;
            isWStand = false;
        }
    }
    void WingStand()
    {
        if (wAnimator == null) return;
        if (isInitWing && isShowWing && !isWStand)
        {
            wAnimator.SetInteger("WingState", ID_WING_STAND);
            isWStand = true;
            isWRun = false;
        }
    }
    void WingEndStart()
    {
        if (wAnimator != null)
            wAnimator.SetBool("StartEnd", true);
    }
    /// <summary>
    /// Only Run, Stand and FStand have wing variants; in any other state the body animation is left
    /// alone, and hiding returns Stand to Stand and FStand to FStand.
    /// </summary>
    void SetWingState(bool bShow)
    {
        switch(CurState)
        {
            case AnimatorState.Run:
                if(bShow)
                    PlayLoop(ID_WING_RUN);
                else
                    PlayLoop(ID_RUN);
                break;
            case AnimatorState.Stand:
            case AnimatorState.FStand:
                if (bShow)
                    PlayLoop(ID_WING_STAND);
                else
                {
                    if (CurState == AnimatorState.Stand)
                        PlayLoop(ID_STAND);
                    else
                        PlayLoop(ID_FSTAND);
                }
                break;
        }
        
    }
    public void ChangeAnimatorToShow(byte byOccupation, long wpn)
    {
        Change(byOccupation, wpn, true);
    }

    public void ChangeAnimator(byte byOccupation, long wpn )
    {
        Change(byOccupation, wpn, false);
    }

    void Change( byte byOccupation, long wpn ,bool forShow)
    {
        // Needs the character Animator bound by Init; without it the call only logs.
        if ( null == animator )
        {
            Helper.LogError( "This animator is null : " + name);
            return;
        }
        string animatorCallback = "_normal";
		animatorCallback = "qs_03";
        switch( ( EOCCUPATION )byOccupation )
        {
		case EOCCUPATION.OC_BERSERKER	:
			animatorCallback = "qs_03";
			break;
		case EOCCUPATION.OC_MAGE		:
			animatorCallback = "lm_02";
			break;
		case EOCCUPATION.OC_ASSASSIN	:
			animatorCallback = "ws_01";
			break;
		case EOCCUPATION.OC_MADWARRIOR	:
			animatorCallback = "zs_01";
			break;
		case EOCCUPATION.OC_SHAMAN		:	
			animatorCallback = "sm_01";
			break;
        }
        if ( wpn == -1)
            animatorCallback += "Normal";
        // Resetting CurState to Unknow defeats the same-state checks in SetIdel and OnMove so the
        // idle or run loop is queued again, and a run is re-sent by forcing MyMoveSpeed to 1;
        // other states are left as they are.
        switch (CurState)
        {
            case AnimatorState.Stand:
            case AnimatorState.FStand:
                CurState = AnimatorState.Unknow;
                SetIdel();
		    	break;
		    case AnimatorState.Run:
                    CurState = AnimatorState.Unknow;
                    MyMoveSpeed = 1;
                    OnMove();
		    	break;
        }
    }

    /// <summary>
    /// Plays hurt once; CurState becomes Hurt only when LateUpdate sees the hurt state hash, and
    /// OnTest later moves it to Unknow.
    /// </summary>
    public void SetHurt()
    {
        if (!bInit) return;
        Play(ID_HURT);
    }

    /// <summary>
    /// Guarded by CurState so repeated calls do not queue death again; bDeath then blocks movement
    /// and StopAction until SetAlive.
    /// </summary>
    public void SetDeath()
    {
        if ( !bInit )
            return;

        if ( CurState != AnimatorState.Death )
        {
            SetState( ref CurState, AnimatorState.Death );
            bDeath = true;
            Play(ID_DEATH);
        }
    }

	public void SetMonsertThreeDeath()
	{
		if( !bInit )
			return;
		
		if( CurState != AnimatorState.Death )
		{
			SetState( ref CurState, AnimatorState.Death );
			bDeath = true;
			// Random.Range with int arguments excludes the upper bound, so r is 1 or 2, an even
			// split between the death and Switch1 animations.
			int r = UnityEngine.Random.Range(1,3);
			if( r == 1 )
			{
				Play(ID_DEATH);
			}
			else
			{
				Play(ID_SWITCH1);
			}
		}
	}

	public void SetMonsertDeath()
	{
		if( !bInit )
			return;
		
		if( CurState != AnimatorState.Death )
		{
			SetState( ref CurState, AnimatorState.Death );
			bDeath = true;
			Play(ID_DEATH);
		}
	}

    /// <summary>
    /// Clears bDeath before SetDefault so it skips the death branch and falls through to mount,
    /// practice, run or stand.
    /// </summary>
    public void SetAlive()
    {
        if ( !bInit )
            return;

        bDeath = false;
        SetDefault();
    }

    public void SetMove( bool b )
    {
    }

    /// <summary>
    /// The speed is stored before the guards, so a later SetDefault or OnMove uses it even when
    /// this call changes nothing.
    /// </summary>
    public void SetMove(float speed)
    {
        //remember the current playing Speed
		MyMoveSpeed = speed;

        if ( !bInit )
            return;

        if ( bDeath )
            return;

        // A looping action whose ID is below ActionFlag.eActionBegin is not interrupted by
        // movement; Loop is also true for a one-shot action with a positive LastTime.
        if ( CurAction.ActionID < (int)ActionFlag.eActionBegin && CurAction.Loop )
            return;

        OnMove();
    }

    /// <summary>
    /// Reads rol, which Init assigns. Moving re-sends a run only when not already running or when
    /// the role's peace or fight state changed; stopping returns to standing only when not already
    /// idle.
    /// </summary>
    private void OnMove()
    {
        if (MyMoveSpeed > 0.01f)// moving
        {
            if ((CurState != AnimatorState.Run) || (rol.RState != oldState && (rol.RState == RoleState.STATE_PEACE || rol.RState == RoleState.STATE_FIGHT)))
            {
				// While mounted only MountStand moves on to MountRun, so a mounted role in any
				// other state ignores the speed change.
				if( bMount )
				{
					if( CurState == AnimatorState.MountStand )
					{
						RoleRideMountAction(mID_MountRun);mPlayLoop(mID_MountRun);
						SetCurState(AnimatorState.MountRun);
                        curFrame = Time.frameCount;
					}
				}
				else
				{
                    // Only players in fight state get the fight run; oldState records which run
                    // was chosen for the check above.
                    if(rol.Type == BaseObject.OBJECT_TYPE.NTYPE_PLAYER && rol.RState ==RoleState.STATE_FIGHT)
                    {
                        oldState = RoleState.STATE_FIGHT;
                        PlayLoop(ID_FRUN);
                    }
                    else
                    {
                        oldState = RoleState.STATE_PEACE;
                        PlayLoop(ID_RUN);
                    }
					SetState( ref CurState, AnimatorState.Run );
				}
            }
		}
		else// stop moving
		{
            if (bMount)
            {
                // Mounted stop mirrors the start: only MountRun drops back to MountStand.
                if (CurState == AnimatorState.MountRun)
                {
                    RoleRideMountAction(mID_MountStand);mPlayLoop(mID_MountStand);
                    SetCurState(AnimatorState.MountStand);
                }
			}
            else if (!IsIdle())
            {
                SetIdel();
                // Only the main role stops its looping sound when it comes to rest.
                if (IsMain)
                    UnitySingleton<SoundManager>.Instance.StopSound("p_sound811");

            }
			
		}
    }

	/// <summary>
	/// Same duplicate rule as Enqueue: with queue [9002], mEnqueue(9002) returns false and adds
	/// nothing, while mEnqueue(9001) appends.
	/// </summary>
	private bool mEnqueue( int index )
	{
		if ( mountactionIndex.Count > 0 )
		{
			if ( mountactionIndex[mountactionIndex.Count - 1] != index )
			{
				mountactionIndex.Add( index );
				return true;
			}
		}
		else
		{
			mountactionIndex.Add( index );
			return true;
		}	
	
		return false;
	}

	/// <summary>
	/// Writes the oldest pending mount ID to the mount's "iAction"; LateUpdate calls it only after
	/// checking mountAnimator is set.
	/// </summary>
	private void mDequeue()
	{
		if( mountactionIndex.Count > 0 )
		{
			mountAnimator.SetInteger("iAction", mountactionIndex[0]) ;
			mountactionIndex.RemoveAt( 0 );
		}
	}
    /// <summary>
    /// Binds the mount Animator only when none is bound; later calls only update
    /// CurMountActionType. A running start also schedules MountRunModel to re-send the run 0.2
    /// seconds later if the role is still moving.
    /// </summary>
    public void InitMount(GameObject obj, bool isRun, string anaimname, int atype)
    {
        CurMountActionType = atype;
        if (mountAnimator == null )
        {
            mountAnimator = obj.transform.GetComponent<Animator>();
            bMount = true;
            if (!isRun)
            {
                SetCurState(AnimatorState.MountStand);
                RoleRideMountAction(mID_MountStand);
                mPlayLoop(mID_MountStand);
            }
            else
            {
                SetCurState(AnimatorState.MountRun);

                RoleRideMountAction(mID_MountRun);
                 mPlayLoop(mID_MountRun);
                StartCoroutine(MountRunModel());
            }
        }
    }


    /// <summary>
    /// Re-sends the rider and mount stand or run after 0.1 seconds without changing CurState; does
    /// nothing when the role is not mounted at the start.
    /// </summary>
    public IEnumerator isMountRun( bool isrun )
    {
        if (!bMount)
            yield break;

        yield return new WaitForSeconds(0.1f);

        if (!isrun)
        {
            RoleRideMountAction(mID_MountStand);
            mPlayLoop(mID_MountStand);
        }
        else
        {
            RoleRideMountAction(mID_MountRun);
            mPlayLoop(mID_MountRun);
        }
    }



    /// <summary>
    /// Repeats the run request after a delay, in case the first one was sent before the mount was
    /// ready; skipped if the role has stopped or the mount was dropped.
    /// </summary>
    public IEnumerator MountRunModel()
    {
        yield return new WaitForSeconds(0.2f);
        if (mountAnimator != null&&MyMoveSpeed > 0.01f)
        {
        	SetCurState(AnimatorState.MountRun);
			RoleRideMountAction(mID_MountRun);
			 mPlayLoop(mID_MountRun);
		}
    }
    /// <summary>
    /// Drops the mount link only; CurState, CurMountActionType and mountactionIndex keep their
    /// values until something else resets them.
    /// </summary>
    public void OutMount()
    {
        bMount = false;
        mountAnimator = null;
        
    }
    public bool getbmount()
    {
        return bMount;
    }
	
    /// <summary>
    /// Maps a mount stand or run request to the rider's loop for the mount type: type 1 plays
    /// ID_MountStand or ID_MountRun, type 2 the Motor variants. mID_MountStand and mID_MountRun
    /// equal these constants, so calls with either set match.
    /// </summary>
    public void RoleRideMountAction(int actions)
    {
        if (actions == ID_MountRun)
        {
            if (CurMountActionType == 1)
            {
                PlayLoop(ID_MountRun);
            }
            else if (CurMountActionType == 2)
            {
                PlayLoop(ID_MountRun_Motor);
            }
        }
        else if (actions == ID_MountStand)
        {
            if (CurMountActionType == 1)
            {
                PlayLoop(ID_MountStand);
            }
            else if (CurMountActionType == 2)
            {
                PlayLoop(ID_MountStand_Motor);
            }
        }
    }

    /// <summary>
    /// Queues the attack once and marks the state Other; non-positive IDs return here without the
    /// error log that Play would write.
    /// </summary>
    public void SetAttack( int atkID )
    {
        if ( !bInit )
            return;

        if ( atkID > 0 )
        {
            Play( atkID );
            SetState( ref CurState, AnimatorState.Other );
        }
    }

	/// <summary>
	/// Passes lastTime to ActionInfo, where a value above 0.001 makes Loop true; unlike
	/// PlayLoop(id, LastTime) it starts no EndAction coroutine, so the action counts as looping
	/// until StopAction clears it or another action replaces CurAction.
	/// </summary>
	public void SetAttack( int atkID, float lastTime )
	{
		if ( !bInit )
			return;
		
		if ( atkID > 0 )
		{
			Play( atkID, lastTime );
			SetState( ref CurState, AnimatorState.Other );
		}
	}

    public void SetAttack( int atkID, bool bLoop )
    {
        if ( !bInit )
            return;

        if ( atkID > 0 )
        {
            // State is marked Other before queueing here, the reverse of the other overloads; the
            // queued ID is the same either way.
            SetState( ref CurState, AnimatorState.Other );

        	if ( bLoop )
            	PlayLoop( atkID );
        	else
            	Play( atkID );
        }
    }

    /// <summary>
    /// Clearing Loop lifts the early return in SetIdel, so the role goes back to Stand or FStand
    /// unless mounted or hurt.
    /// </summary>
    public void StopAction()
    {
        if ( !bInit )
            return;

        if ( bDeath )
            return;

        CurAction.Loop = false;
        SetIdel();
    }

    bool IsIdle()
    {
        return ( CurState == AnimatorState.FStand || CurState == AnimatorState.Stand );
    }

    /// <summary>
    /// Chooses FStand over Stand in SetIdel.
    /// </summary>
    bool bWarn = false;

    /// <summary>
    /// Re-sends idle only when already idle, swapping between Stand and FStand; other states pick
    /// the flag up at their next SetIdel.
    /// </summary>
    public void SetWarn( bool b)
    {
        if ( !bInit )
            return;

        bWarn = b;

        if ( IsIdle() )
            SetIdel();
    }

    /// <summary>
    /// Skips while mounted, while a looping action below eActionBegin is current, or during Hurt;
    /// otherwise queues the stand loop matching bWarn (the wing stand when wings are shown) only if
    /// CurState differs, so repeat calls send nothing.
    /// </summary>
    public void SetIdel()
    {
        if ( bMount )
            return;
        if ( CurAction.ActionID < (int)ActionFlag.eActionBegin && CurAction.Loop )
            return;
        if (CurState == AnimatorState.Hurt)
            return;
        if ( bWarn )
        {
            if ( CurState != AnimatorState.FStand)
            {
                if (isShowWing)
                {
                    PlayLoop(ID_WING_STAND);
                }
                else
                    PlayLoop(ID_FSTAND);
                SetState(ref CurState, AnimatorState.FStand);
            }
        }
        else
        {
            if ( CurState != AnimatorState.Stand )
            {
                if (isShowWing)
                {
                    PlayLoop(ID_WING_STAND);
                }
                else
                    PlayLoop(ID_STAND);
                SetState(ref CurState, AnimatorState.Stand);
            }
        }
    }

    /// <summary>
    /// Play once
    /// </summary>
    /// <param name="id"></param>
    public void Play( int id )
    {
        Play( id, -1.0f );
    }

	/// <summary>
    /// Play once
    /// </summary>
    /// <param name="id"></param>
	public void Play( int id, float lastTime )
	{
		if ( id <= 0 )
        {
			Helper.LogError( "Action ID is Error : " + id );
            return;
        }

        // IDs below ActionFlag.eActionBegin mark the state Other at once, before the animator
        // reports the new state.
        if ( id < (int)ActionFlag.eActionBegin )
            SetState( ref CurState, AnimatorState.Other );

		// Speed is always 1; CurAction changes only if the ID is not already the last queued
		// value.
		SetAction( id, 1.0f, lastTime, false );
	}

    /// <summary>
    /// Play Loop
    /// </summary>
    /// <param name="id"></param>
    public void PlayLoop( int id )
    {
        if ( id <= 0 )
        {
            Helper.LogError( "Action ID is Error : " + id );
            return;
        }

        SetAction( id, 1.0f, -1.0f, true );
    }

    /// <summary>
    /// Mount version of PlayLoop: curmountID is updated only when the ID was actually appended, so
    /// LateUpdate waits for that ID's transition.
    /// </summary>
    public void mPlayLoop( int id )
    {
        if ( id <= 0 )
             return;
        if (mEnqueue(id))
        {
            curmountID = id;
        }
    }

    /// <summary>
    /// Play Loop end
    /// </summary>
    /// <param name="id"></param>
    public void PlayLoop( int id, float LastTime)
    {
        if ( id <= 0 )
        {
            Helper.LogError( "Action ID is Error : " + id );
            return;
        }

        // A positive LastTime loops for that many seconds, after which StopAction returns the role
        // to idle; zero or negative loops until something else stops it.
        SetAction( id, 1.0f, LastTime, true );
        if ( LastTime > 0 )
        {
            StartCoroutine( EndAction( LastTime ) );
        }
    }

    IEnumerator EndAction( float time )
    {
        yield return new WaitForSeconds( time );
        StopAction();
    }

    /// <summary>
    /// True only for attack states, the HashID values 1 to 10.
    /// </summary>
    bool IsAttack( int hash )
    {
        return ( HashID.ContainsKey( hash ) && HashID[hash] < 100 );
    }

    bool IsPick( int hash )
    {
        return ( HashID.ContainsKey( hash ) && HashID[hash] == ID_PICK );
    }

    bool IsAction( int hash )
    {
        return HashID.ContainsKey( hash );
    }

    /// <summary>
    /// State info from the last frame whose hash differed; LateUpdate compares fullPathHash against
    /// it to detect a state change.
    /// </summary>
    [HideInInspector]
    AnimatorStateInfo previousState = new AnimatorStateInfo();
    [HideInInspector]
    AnimatorStateInfo currentState;
    public void SetCurState( AnimatorState state )
    {
        CurState = state;
    }
    void SetState( ref AnimatorState state, AnimatorState value )
    {
        state = value;
    }
	int curFrame = 0;
    /// <summary>
    /// Each frame: drains one mount ID and one character ID, updates CurState from the character
    /// animator's state, then clears curID once its transition is seen.
    /// </summary>
    void LateUpdate()
    {
        if ( !bInit || ( animator == null ) )
            return;
		if (bMount && mountAnimator != null )
		{
			mDequeue();
			mountAnimatorStateInfo = mountAnimator.GetCurrentAnimatorStateInfo(0);
			// 如果当前动画状态的名字在HashTranID
			if( HashTranID.ContainsKey( mountAnimatorStateInfo.fullPathHash )&&mountAnimator.GetCurrentAnimatorClipInfo(0).Length > 0)
			{
				mountAnimator.GetCurrentAnimatorClipInfo (0)[0].clip.wrapMode = WrapMode.Loop;
			}
			if( mountAnimator.IsInTransition( 0 ) )
			{
				AnimatorTransitionInfo animatorTransitionInfo = mountAnimator.GetAnimatorTransitionInfo(0);
				int id = animatorTransitionInfo.nameHash;
				// Once the mount is in the transition mapped to curmountID, that ID has been taken
				// up: curmountID is zeroed and 0 is queued so the mount's "iAction" returns to 0.
				if ( curmountID > 0 && HashTranID.ContainsKey( id ) && curmountID == HashTranID[id])
				{
					curmountID = 0;
					mEnqueue(0);
				}
			}
		}
   		// At most one queued character ID is written per frame, so two queued IDs reach the
   		// animator on consecutive frames.
   		Dequeue();

        //取得当前的Animator状态参数
		currentState = animator.GetCurrentAnimatorStateInfo(0);
		
        // OnTest runs every frame, not only on state changes, so the hurt check sees
        // normalizedTime rise past 0.85.
        OnTest( currentState );
        
        // CurState is re-derived only when the state hash changes; values set directly by calls
        // stay in effect until then.
        if ( previousState.fullPathHash != currentState.fullPathHash )
		{
			SetState( ref CurState, currentState.fullPathHash );
            OnChange();
			previousState = currentState;
		}

        // 检查Animator是否正在动画状态间转换
        if ( animator.IsInTransition( 0 ) )
        {
            int id = animator.GetAnimatorTransitionInfo(0).nameHash;
            // Example: SetHurt queues 1005 and sets curID to 1005; a later frame writes "iAction"
            // = 1005, and while the "AnyState -> Hurt" transition runs its hash maps to 1005, so
            // curID becomes 0 and 0 is queued for the next frame.
            if ( curID > 0 && HashTranID.ContainsKey( id ) && curID == HashTranID[id])
            {
                curID = 0;
                // The reset is queued for the character animator, mounted or not.
                Enqueue( 0 );
            }
        }
    }
	
	
	void OnChange()
    {
        OnState();
        if ( CurAction.Index > 0 && CurAction.Loop )
        {
            SetLoop();
        }
    }

    void OnState()
    {
        switch( CurState )
        {
            case AnimatorState.Hurt:
                break;

            case AnimatorState.Death:
                break;

            case AnimatorState.Run:
				break;
        }
    }

    /// <summary>
    /// While mounted only the mStand and mRun hashes change the state and any other hash leaves it
    /// as is; on foot, wing run and stand count as Run and Stand, and any unlisted hash becomes
    /// Other.
    /// </summary>
    void SetState( ref AnimatorState state, int hash )
    {
        if ( bMount )
        {
            if ( hash == mountStand )
            {
                SetState( ref state, AnimatorState.MountStand );
            }
            else if ( hash == mountRun)
            {
                SetState( ref state, AnimatorState.MountRun );
            }
        }
        else if ( hash == runState || hash == wRun )
        {
            SetState( ref state, AnimatorState.Run );
        }
        else if ( hash == standState || hash == wStand )
        {
            SetState( ref state, AnimatorState.Stand );
        }
        else if ( hash == fstandState )
        {
            SetState( ref state, AnimatorState.FStand );
        }
        else if ( hash == hurtState )
        {
            SetState( ref state, AnimatorState.Hurt );
        }
        else if ( hash == deathState )
        {
            SetState( ref state, AnimatorState.Death );
        }
        else
        {
            SetState( ref state, AnimatorState.Other );
        }
    }

    
    IEnumerator End( float lastTime )
    {
        yield return new WaitForSeconds( lastTime );

        switch( CurState )
        {
            case AnimatorState.Hurt:
                break;

            case AnimatorState.Death:
                break;

            case AnimatorState.Run:
                break;

            case AnimatorState.Stand:
                break;

            case AnimatorState.FStand:
                break;

            case AnimatorState.Other:
                break;
        }
    }

    /// <summary>
    /// Stamps the action with the next curStep value; the counter advances even when Enqueue
    /// refuses the ID.
    /// </summary>
    private void SetAction( int id, float speed, float lastTime, bool bLoop )
    {
        SetAction( new ActionInfo( curStep++, id, speed, lastTime, bLoop ) );
    }

    private void SetAction( ActionInfo info )
    {
        Enqueue( info );
    }


    bool onEnable = false;
    /// <summary>
    /// Re-applies the default animation each time the component is enabled.
    /// </summary>
    void OnEnable()
    {
        onEnable = true;
        SetDefault();
    }

    void SetLoop()
    {
    }

    /// <summary>
    /// Returns the length in seconds of the first clip on layer 0, or 0.3 with an error log when no
    /// clip is playing; needs the character Animator bound by Init.
    /// </summary>
    public float GetActionLength()
    {
        if ( animator.GetCurrentAnimatorClipInfo( 0 ).Length > 0 )
            return animator.GetCurrentAnimatorClipInfo( 0 )[0].clip.length;
        else
		{
			Helper.LogError("GetActionLength  is null !!!");
			return 0.3f;
		}
    }

    /// <summary>
    /// CurAction and curID follow only IDs that were appended, so a refused duplicate keeps the
    /// previous action's Loop and Index.
    /// </summary>
    private void Enqueue( ActionInfo info )
    {
        if ( Enqueue( info.ActionID ) )
        {
            CurAction = info;
            curID = info.ActionID;
        }
    }

    /// <summary>
    /// Appends unless the value equals the last queued entry: with [1003], 1003 is refused while
    /// 1001 gives [1003, 1001]; a value equal to an earlier, non-last entry is still appended.
    /// Returns whether it appended.
    /// </summary>
    private bool Enqueue( int index )
    {
        if ( actionIndex.Count > 0 )
        {
            if ( actionIndex[actionIndex.Count - 1] != index )
            {
                actionIndex.Add( index );
                return true;
            }
        }
        else
        {
            actionIndex.Add( index );
            return true;
        }
        return false;
    }

    /// <summary>
    /// Writes the oldest pending ID to the character's "iAction" and removes it; an empty queue
    /// leaves the parameter unchanged.
    /// </summary>
    private void Dequeue()
    {
        if ( actionIndex.Count > 0 )
        {
            animator.SetInteger( "iAction", actionIndex[0] );
            actionIndex.RemoveAt( 0 );
        }
    }

    /// <summary>
    /// After 85% of the hurt clip, CurState becomes Unknow, which lifts SetIdel's Hurt guard and
    /// makes IsIdle false, so the next stop or idle request queues a stand again; it uses nameHash,
    /// matching the short-name hash stored in hurtState.
    /// </summary>
    void OnTest( AnimatorStateInfo curState )
    {
        if ( curState.nameHash == hurtState )
        {
            if ( curState.normalizedTime > 0.85f )
            {
				CurState = AnimatorState.Unknow;
            }
        }
    }

    void OnTransition( int hash )
    {

    }
}
