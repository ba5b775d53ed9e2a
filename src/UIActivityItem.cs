/*
 * Shows one activity row. SetData loads the icon and name and stores when the activity's reference
 * time comes, and FixedUpdate keeps a countdown label and a badge current. The badge and
 * IsCanJoinActivity apply the same test: joins must remain and the countdown must be at or below
 * zero.
 */
using UnityEngine;

public class UIActivityItem : MonoBehaviour
{
	private UITexture sprite_Bg;
	private UILabel label_ActiveName;
	private UILabel label_refTime;

	/// <summary>
	/// Absolute server second at which the countdown ends; SecondTime converts between this and the
	/// seconds remaining.
	/// </summary>
	private long secondtime = 0;
	
	private float fexTime = 1f;
	
	private ActivityData myActivityData;

	private GameObject pushObj;
	private UIToggle tog;
    /// <summary>
    /// ServerTime is divided by 1000, so it is read as milliseconds. Example: setting 30 at
    /// ServerTime 5,000,000 stores 5030, and reading at ServerTime 5,010,000 gives 20.
    /// </summary>
    long SecondTime
    {
        get
        {
			return secondtime - UnitySingleton<GameApp>.Instance.ServerTime / 1000;
        }
        set
        {
			secondtime = value + UnitySingleton<GameApp>.Instance.ServerTime / 1000;
        }
    }


	/// <summary>
	/// Child lookups happen here, so SetData only works once the row object has awakened.
	/// </summary>
	void Awake(){
		sprite_Bg = transform.FindChild ("bg").GetComponent<UITexture> ();
		label_ActiveName = transform.FindChild ("label").GetComponent<UILabel> ();
		label_refTime = transform.FindChild ("refTime/labelTime").GetComponent<UILabel>();
		pushObj = transform.FindChild ("bg_push").gameObject;
		tog = GetComponent<UIToggle>();
	}

	public void SetData(ActivityData activitydata){
		myActivityData = activitydata;

		StartCoroutine(Helper.SetTexture (activitydata.ActiveIcon, sprite_Bg));

		label_ActiveName.text = UnitySingleton<DataManager>.Instance.GetString(activitydata.ActiveName);

		SecondTime = MySingleton<Helper>.Instance.CompareRefOpenTime(activitydata.OpenCloseTime);
	}

	void FixedUpdate(){
        SetPushShow();
        // Past the end, the label is rewritten on every step. Before that, fexTime limits updates
        // to about once a second, so the first countdown text appears about a second after start.
        if (SecondTime <= 0)
        {
            label_refTime.text = UnitySingleton<DataManager>.Instance.GetString(720201);//已结束
        }
        else
        {
            fexTime -= Time.fixedDeltaTime;
            if(fexTime <= 0){
                fexTime = 1f;
				label_refTime.text = UnitySingleton<DataManager>.Instance.GetString(720200) + MySingleton<Helper>.Instance.SetLastTimeShow(SecondTime);//剩余时间
            }
        }

	}

	private void SetPushShow()
	{
		if(myActivityData == null)
			return;
        // For type 10 the badge keeps whatever state it already had.
        if (myActivityData.ActiveType == 10)  //至尊BOSS不可参加
        {
            return;
        }
		pushObj.SetActive(BCanJoinActivity() && !(SecondTime > 0));
	}

	public bool IsCanJoinActivity(){
        return BCanJoinActivity() && !(SecondTime > 0);
	}
	
	/// <summary>
	/// CanJionMax -1 counts as unlimited. Otherwise the limit is MaxNum, or, when MaxNum is 0, the
	/// VIP privilege plus CanJionMax, with FreeNum added to the total. The result is true only when
	/// the total minus JionNum is positive. Unlike ShowDesc, type 7 gets no separate case.
	/// </summary>
	private bool BCanJoinActivity()     
	{      
        if (myActivityData == null)
        {
            return false;
        }
        if (myActivityData.CanJionMax == -1)
        {
            return true;
        }
		int MaxJoinNum = myActivityData.MaxNum;
		int allJoinNum = 0;
		if(MaxJoinNum == 0)
		{       
			MaxJoinNum = (int)UnitySingleton<DataManager>.Instance.GetVipRivilege(
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().VipLevel, 
				MySingleton<Helper>.Instance.GetVipRigByActivityType((ACTIVITYTYPE)myActivityData.ActiveType, myActivityData.ActiveZoneType))       
                + myActivityData.CanJionMax;			
			allJoinNum = MaxJoinNum + myActivityData.FreeNum;
		}     
		else     
		{
			allJoinNum = MaxJoinNum;
		}
		
		if(MaxJoinNum>0)
        {
			int canJoinNum = allJoinNum - myActivityData.JionNum;
            return canJoinNum > 0;
        }
		return false;
	}  

	public void Settog(bool boo){
		tog.value = boo;
	}
}
