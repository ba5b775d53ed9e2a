using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Guide popup for a newly unlocked function. It shows an icon, a title and a description on
/// BtnAction. When BtnAction is clicked, a copy of the icon flies toward the function's button on
/// the main UI, and the follow-up guide runs when the flight ends.
/// </summary>
public class UINewFunction : UIWindow
{
    /// <summary>
    /// Template for the flying icon. DoFly clones it for each click, so the template itself stays
    /// in place and is never moved.
    /// </summary>
    private GameObject FlyObj;
    private UISprite FlyIcon;
    private UIAtlas guiqt;
    private UIAtlas guiskill;
    
    private Transform BtnAction;
    /// <summary>
    /// EGUIDE value stored as an int. It selects the atlas, the skill icon, the fly target and
    /// root, and the actions run in OnEnd, so it must be set before any of those methods run.
    /// </summary>
    private int functionIndex;
    private UISprite icon;
    private UILabel desc;
    private UILabel titlelabel;
    private TweenPosition tp;
    private GameObject HandlObj;
    /// <summary>
    /// Guards InitComponent so the child lookups happen once, even though Init can be called many
    /// times on the same window.
    /// </summary>
    private bool bInit = false;
    
    /// <summary>
    /// Set by DoFly and used by OnEnd. Only one flight is tracked, so a second click before OnEnd
    /// would replace the reference to the first clone.
    /// </summary>
    private HelperCurve FlyHelper;
	private Transform FlyTran;

    public UINewFunction()
    {
    }

    /// <summary>
    /// Caches child components by name. Each lookup expects the child to exist; a missing child
    /// leaves a null that throws here or on first use.
    /// </summary>
    private void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        BtnAction = transform.FindChild("BtnAction");
        FlyObj = transform.FindChild("FlyIcon").gameObject;
        FlyIcon = FlyObj.GetComponent<UISprite>();
        titlelabel = BtnAction.FindChild("TitleLabel").GetComponent<UILabel>();
        icon = BtnAction.FindChild("Icon").GetComponent<UISprite>();
        desc = BtnAction.FindChild("Label").GetComponent<UILabel>();
        tp = BtnAction.GetComponent<TweenPosition>();
        HandlObj = transform.FindChild("GuideClick").gameObject;
        // The two atlases are not loaded from resources; they are read from the sprites on
        // BtnAction's guiqt and guiskill children.
        guiqt = BtnAction.FindChild("guiqt").GetComponent<UISprite>().atlas;
        guiskill = BtnAction.FindChild("guiskill").GetComponent<UISprite>().atlas;
    }

    /// <summary>
    /// The four SKILL*_2 steps draw their icons from the skill atlas and every other step uses
    /// guiqt. Both the button icon and the fly icon get the same atlas, so a sprite name set later
    /// resolves in the same atlas.
    /// </summary>
    private void SetSpriteAtlas()
    {
        switch (functionIndex)
        {
            case (int)EGUIDE.SKILL1_2:
            case (int)EGUIDE.SKILL2_2:
            case (int)EGUIDE.SKILL3_2:
            case (int)EGUIDE.SKILL4_2:
                icon.atlas = guiskill;
                FlyIcon.atlas = guiskill;
                break;
            default:
                icon.atlas = guiqt;
                FlyIcon.atlas = guiqt;
                break;
        }
    }
    /// <summary>
    /// Order matters here. functionIndex must be set before SetSpriteAtlas and SetIcon read it, and
    /// the given sprite name is applied before SetIcon, which may replace it with a skill icon.
    /// </summary>
    public void Init(int index, string icon,GuideData gData)
    {
        InitComponent();
        functionIndex = index;
        SetSpriteAtlas();
        this.icon.spriteName = icon;
        FlyIcon.spriteName = icon;
        // For skill steps this overwrites the sprite name just set from the icon argument. For
        // other steps it leaves that name unless a skill with id 0 exists.
        SetIcon();
        desc.text = UnitySingleton<DataManager>.Instance.GetString(gData.Desc);
        titlelabel.text = UnitySingleton<DataManager>.Instance.GetString(gData.TitleID);
        // The tween is re-enabled and rewound so the slide-in plays again each time the popup is
        // reused.
        tp.enabled = true;
        tp.ResetToBeginning();
        Show();

        // A UIGuideClick left from an earlier call is destroyed before the new one is added, so
        // only the current step answers a click on BtnAction.
        UIGuideClick uIGuideClick = BtnAction.gameObject.GetComponent<UIGuideClick>();
        if (uIGuideClick != null)
        {
            Destroy(uIGuideClick);
        }
        uIGuideClick = BtnAction.gameObject.AddComponent<UIGuideClick>();
        uIGuideClick.SetGuide(index, gData.Next);

    }

    /// <summary>
    /// Expects pos as three '@'-separated parts, with the sprite name second and the guide index
    /// third. The first part is ignored. For example, "a@iconName@7" gives icon "iconName" and
    /// index 7.
    /// </summary>
    public void Init(string pos, GuideData gData)
    {
        int index = 0;
        string icon = string.Empty;
        string[] ary = pos.Split('@');
        if(ary.Length == 3)
        {
            // If parsing fails, index stays 0. A wrong part count only logs an error, and the
            // popup still opens with index 0 and an empty icon name.
            int.TryParse(ary[2], out index);
            icon = ary[1];
       }
        else
        {
            Helper.LogError("引导 配置错误：" + pos);
        }

		Init(index, icon, gData);
    }

    /// <summary>
    /// Only click events are handled; every other event type is dropped.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent _event)
    {
        switch (_event)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    private void _OnClick(string name)
    {
        switch (name)
        {
            case "BtnAction":
                // DoFly runs before Hide, so the clone copies FlyObj's position while the window
                // is still laid out. The clone is then reparented off this window, so hiding the
                // window does not hide it.
                DoFly();
                Hide();
                break;
            default:
                break;
        }
    }

    override public void Show()
    {
        base.Show();
        BtnAction.gameObject.SetActive(true);
    }

    override public void Hide()
    {
        base.Hide();
        BtnAction.gameObject.SetActive(false);
        // Hiding also turns off the guide hand that ShowTips turns on.
        HandlObj.SetActive(false);
    }

    /// <summary>
    /// Clones the fly icon at the template's local position and scale under this window, then hands
    /// it to the clone's HelperCurve to move toward the target button.
    /// </summary>
    private void DoFly()
    {
		FlyTran = GameObject.Instantiate(FlyObj).transform;
		FlyTran.parent = transform;
		FlyTran.localPosition = FlyObj.transform.localPosition;
		FlyTran.localScale = FlyObj.transform.localScale;

        FlyHelper = FlyTran.GetComponent<HelperCurve>();
        Vector3 end = new Vector3(50, -50, 50);
        Transform parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.TOP_LEFT);
        end = Vector3.zero;
        // Target comes from UIManager for this function. The default branch below replaces it with
        // a fixed point under the top-left root.
        end = UnitySingleton<UIManager>.Instance.GetFountBtnPostion(functionIndex);
		switch (functionIndex)
		{
			case (int)EGUIDE.TALENT:
            case (int)EGUIDE.TAROT:
			case (int)EGUIDE.ACTION:
				parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.TOP_RIGHT);
				break;
			case (int)EGUIDE.SMELT:
			case (int)EGUIDE.GEM:
			case (int)EGUIDE.FITTING:
				parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.TOP_RIGHT);
				break;
            case (int)EGUIDE.PRAY:
                parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.TOP_LEFT);
                break;
            case (int)EGUIDE.SKILL1_2:
            case (int)EGUIDE.SKILL2_2:
            case (int)EGUIDE.SKILL3_2:
            case (int)EGUIDE.SKILL4_2:
                parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.BOTTOM_RIGHT);
                break;
            case (int)EGUIDE.SKILL:
                parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.BOTTOM_RIGHT);
                break;
            case (int)EGUIDE.ROLE:
            case (int)EGUIDE.FORGING:
            case (int)EGUIDE.SKILL1_1:
            case (int)EGUIDE.SKILL2_1:
            case (int)EGUIDE.SKILL3_1:
            case (int)EGUIDE.SKILL4_1:
                parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.TOP_RIGHT);
                break;
            default:
                end = new Vector3(8, -10, 200);
				parent = UnitySingleton<UIManager>.Instance.GetRootTran(EPOS.TOP_LEFT);
				break;
		}
		// Setting Transform.parent keeps the world position, so the icon does not jump. The
		// localPosition read next is measured relative to the new corner root, which is the space
		// EndPoint is given in.
		FlyTran.parent = parent;
        FlyHelper.uiController = this;
        FlyHelper.StartPoint = FlyTran.localPosition;
        FlyHelper.EndPoint = end;
        FlyHelper.Speed = 2.5f;
        // Curve settings: the icon starts from its current spot, ends at the target, moves at
        // speed 2.5 and uses the Z axis setting of HelperCurve.
        FlyHelper.axis = HelperCurve.AXIS.Z;
        FlyTran.gameObject.SetActive(true);
    }

    /// <summary>
    /// Completion handler for the flight. It needs FlyTran from a previous DoFly, destroys that
    /// clone, then starts any skill-slot guide before revealing the function button.
    /// </summary>
    public override void OnEnd(string name)
    {
        FlyHelper = null;
        GameObject.Destroy(FlyTran.gameObject);
        CheckSkill();
        CheckFuntionBtn();
    }

    private void CheckFuntionBtn()
    {
        // Makes the main-UI button for this function visible once the icon has landed.
        UnitySingleton<UIManager>.Instance.ShowBtnByType(functionIndex);
    }

    /// <summary>
    /// Maps the step (slot 1 to 4) and the main player's occupation to a skill id and opens that
    /// slot's guide. An occupation not listed leaves the id at 0, which is still passed on.
    /// Non-skill steps do nothing.
    /// </summary>
    private void CheckSkill()
    {
         switch((EGUIDE)functionIndex)
         {
             case EGUIDE.SKILL1_2:
                 int skillId1 = 0;
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        skillId1 = 70001;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        skillId1 = 10014;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        skillId1 = 27001;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        skillId1 = 70084;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        skillId1=70136;
                        break;
                }
                UnitySingleton<UIManager>.Instance.ShowSkillItemGuide(1, skillId1);
                break;
            case EGUIDE.SKILL2_2:
                int skillId2 = 0;
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        skillId2 = 70002;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        skillId2 = 19001;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        skillId2 = 70016;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        skillId2 = 70085;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        skillId2 = 70137;
                        break;
                }
                UnitySingleton<UIManager>.Instance.ShowSkillItemGuide(2, skillId2);
                break;
            case EGUIDE.SKILL3_2:
                int skillId3 = 0;
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        skillId3 = 70009;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        skillId3 = 21001;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        skillId3 = 33001;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        skillId3 = 70091;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        skillId3 = 70142;
                        break;
                }
                UnitySingleton<UIManager>.Instance.ShowSkillItemGuide(3, skillId3);
                break;
            case EGUIDE.SKILL4_2:
                int skillId4 = 0;
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        skillId4 = 70003;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        skillId4 = 70015;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        skillId4 = 70017;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        skillId4 = 70086;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        skillId4 = 70138;
                        break;
                }
                UnitySingleton<UIManager>.Instance.ShowSkillItemGuide(4, skillId4);
                break;
            default:
                break;
         }
    }

    /// <summary>
    /// Uses the same step-and-occupation table as CheckSkill, so the two must change together. For
    /// example, SKILL2_2 with OC_MAGE gives id 70016, and that skill's SkillIconName goes on both
    /// sprites.
    /// </summary>
    private void SetIcon()
    {
        int id = 0;
        switch ((EGUIDE)functionIndex)
        {
            case EGUIDE.SKILL1_2:
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        id = 70001;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        id = 10014;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        id = 27001;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        id = 70084;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        id = 70136;
                        break;
                }
                break;
            case EGUIDE.SKILL2_2:
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        id = 70002;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        id = 19001;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        id = 70016;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        id = 70085;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        id = 70137;
                        break;
                }
                break;
            case EGUIDE.SKILL3_2:
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        id = 70009;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        id = 21001;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        id = 33001;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        id = 70091;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        id = 70142;
                        break;
                }
                // Only the third skill step also asks UIManager to check the skill items, and it
                // does so while the icon is being set up, before the click.
                UnitySingleton<UIManager>.Instance.CheckSkillItem();
                break;
 
            case EGUIDE.SKILL4_2:
                switch ((EOCCUPATION)UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byOccupation)
                {
                    case EOCCUPATION.OC_BERSERKER:
                        id = 70003;
                        break;
                    case EOCCUPATION.OC_ASSASSIN:
                        id = 70015;
                        break;
                    case EOCCUPATION.OC_MAGE:
                        id = 70017;
                        break;
                    case EOCCUPATION.OC_MADWARRIOR:
                        id = 70086;
                        break;
                    case EOCCUPATION.OC_SHAMAN:
                        id = 70138;
                        break;
                }
                break;
            default:
                break;
        }

        // Non-skill steps query id 0. When the lookup returns null, the sprite name chosen in Init
        // stays.
        SkillModel sm = UnitySingleton<DataManager>.Instance.GetSkillByID(id);
        if (sm != null)
        {
            string iconPath = sm.SkillIconName;
            icon.spriteName = iconPath;
            FlyIcon.spriteName = iconPath;
        }
    }

    public override EUIType GetUIType()
    {
        // Key under which UIManager identifies this window.
        return EUIType.UINEWFUNCTION;
    }

    /// <summary>
    /// Shows the guide hand that Hide turns off again.
    /// </summary>
    private void ShowTips()
    {
        HandlObj.SetActive(true);
    }
}
