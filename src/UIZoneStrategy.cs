/*
 * Shows the boss guide for the current map. Show finds the MapBossInfo whose MapID equals the
 * scene's current map model id, lists its bosses on up to six toggles and selects the first one.
 * Picking a boss fills its name and up to four skill slots, each wrapped in a BossSkillInfo.
 * CurInfo keeps the displayed map so icon clicks can index its boss list, and Hide clears it.
 */
using UnityEngine;
using System;

public class UIZoneStrategy : UIWindow 
{
	private UILabel BossName;
	private UILabel ZoneName;
	private UILabel ZoneDesc;
	
	private BossSkillInfo[] bossSkill = new BossSkillInfo[4];
	private UIToggle[] BossIconObj = new UIToggle[6];
	private UISprite[] BossIcon = new UISprite[6];
	
	private bool bInit = false;
	private MapBossInfo CurInfo = null;
	/// <summary>
	/// Lookups run once, but every call hides all four skill slots and six boss icons so entries
	/// from a previously shown map do not linger.
	/// </summary>
	void InitCompent()
	{
		if(!bInit)
		{
			BossName = transform.FindChild("BossName").GetComponent<UILabel>();
			ZoneName = transform.FindChild("ZoneName").GetComponent<UILabel>();
			ZoneDesc = transform.FindChild("ZoneDesc").GetComponent<UILabel>();
			
			for(int i=0;i<4;i++)
			{
				bossSkill[i] = new BossSkillInfo();
				bossSkill[i].Init(transform.FindChild("SkillInfo" + i.ToString()));
			}
			
			for(int i=0;i<6;i++)
			{
				BossIconObj[i] = transform.FindChild("BossItem" + i.ToString()).GetComponent<UIToggle>();
				BossIcon[i] = BossIconObj[i].transform.FindChild("Icon").GetComponent<UISprite>();
			}
			
			bInit = true;
		}
		for(int i=0;i<6;i++)
		{
			if(i < 4)
				bossSkill[i].SetShow(false);
			BossIconObj[i].gameObject.SetActive(false);
		}
	}

    public override void Show()
    {
        base.Show();
        InitCompent();
        //显示当前地图，怪物信息
        for(int i=0;i<UnitySingleton<DataManager>.Instance.ZoneBossData.MapBossList.Count;i++)
        {
            if(UnitySingleton<SceneManager>.Instance.CurMaModelID == UnitySingleton<DataManager>.Instance.ZoneBossData.MapBossList[i].MapID)
            {
                InitShow(UnitySingleton<DataManager>.Instance.ZoneBossData.MapBossList[i]);
                break;
            }
        }

    }
	
	public override void Hide ()
	{
		CurInfo = null;
		base.Hide ();
	}
	
	/// <summary>
	/// Bosses past the sixth are not shown. Icons past the boss count stay hidden from InitCompent,
	/// and the first boss is selected by default.
	/// </summary>
	public void InitShow(MapBossInfo info)
	{
		CurInfo = info;
		for(int i=0;i<6;i++)
		{
			if(i < info.BossList.Count)
			{
				BossIconObj[i].gameObject.SetActive(true);
				BossIcon[i].spriteName = info.BossList[i].IconName; 
			}
		}
		
		ZoneName.text = UnitySingleton<DataManager>.Instance.GetString(info.MapNameID);
		ZoneDesc.text = UnitySingleton<DataManager>.Instance.GetString(info.MapDescID);
		
		BossIconObj[0].value = true;
		ShowBossInfo(info.BossList[0]);
	}
	
	/// <summary>
	/// 显示boss信息
	/// </summary>
	/// <param name="bossinfo"></param>
	private void ShowBossInfo(BossItem bossinfo)
	{
		BossName.text = UnitySingleton<DataManager>.Instance.GetString(bossinfo.NameID);
		// For example, a boss with two skills shows slots 0 and 1 and hides slots 2 and 3; skills
		// past the fourth are not shown.
		for(int i=0;i<4;i++)
		{
			if(i < bossinfo.BossSkillItemList.Count)
			{
				bossSkill[i].SetShow(true);
				bossSkill[i].SetIcon(bossinfo.BossSkillItemList[i].IconName);
				bossSkill[i].SetDescLabel(bossinfo.BossSkillItemList[i].SkillDescID);
			}
			else
				bossSkill[i].SetShow(false);
		}
	}

    public override void OnUIEvent(string btnname, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(btnname);
                break;
        }
    }
    void _OnClick(string BtnName)
    {
        if (BtnName.StartsWith("BossItem"))
        {
            int index = 0;
            // "BossItem3" parses to 3; indexes past the boss list of the shown map are ignored.
            if (int.TryParse(BtnName.Replace("BossItem", string.Empty), out index))
            {
                if (index < CurInfo.BossList.Count)
                {
                    ShowBossInfo(CurInfo.BossList[index]);
                }
            }
        }
        else if (BtnName.Equals("Btn_Close"))
        {
            Hide();
        }
    }
    public override EUIType GetUIType()
    {
        return EUIType.UIZoneStrategy;
    }
}




/// <summary>
/// Wraps one skill slot: Init must bind its icon sprite, description label and root object before
/// the setters are used.
/// </summary>
public class BossSkillInfo
{
	private UISprite SkillIcon;
	private UILabel SkillDesc;
	private GameObject Obj;
	public void Init(Transform obj)
	{
		Obj = obj.gameObject;
		SkillIcon = obj.FindChild("Icon").GetComponent<UISprite>();
		SkillDesc = obj.FindChild("DescLabel").GetComponent<UILabel>();
	}
	
	public void SetIcon(string iconname)
	{
		SkillIcon.spriteName = iconname;
	}
	
	public void SetDescLabel(int descid)
	{
		SkillDesc.text = UnitySingleton<DataManager>.Instance.GetString(descid);
	}
	
	public void SetShow(bool bshow)
	{
		Obj.SetActive(bshow);
	}
}
