/*
 * Draws one row of the ranking list. SetInfo casts the boxed entry to the proto type chosen by the
 * rank type, then fills the rank badge or number, the name and four value columns. It also stores
 * the row's ID and type so the Btn_Find click can ask NetManager for that role's details. HideShow
 * deactivates the row; the next SetInfo makes it visible again.
 */
using UnityEngine;
using com.game.proto;

public class UIRankListItem : UIWindow 
{
	private UILabel NameLabel;	//姓名
	private UILabel RankLabel;	//排名
	private UILabel Label1;		//不同类型排行里边第一列不同的数值
	private UILabel Label2;		//不同类型排行里边第二列不同的数值
	private UILabel Label3;		//不同类型排行里边第三列不同的数值
	private UILabel Label4;		//不同类型排行里边第四列不同的数值

	/// <summary>
	/// Used instead of RankLabel for the first three rows of the list.
	/// </summary>
	private UISprite RankSp;	//排名sprite  当排名小于3 时候取的图片

	private bool bInit = false;

	/// <summary>
	/// Set by SetInfo; for guild rows it holds the guild leader's player ID rather than a guild ID.
	/// </summary>
	private long CurID;			//当前排名玩家或帮派的Id
	private RANKTYPE CurType;	//排行榜类型



	/// <summary>
	/// Lazy lookup of the child widgets, run from SetInfo so a freshly cloned row is ready before
	/// it is first filled.
	/// </summary>
	private void Init()
	{
		if(!bInit)
		{
			bInit = true;

			NameLabel = transform.FindChild("NameLabel").GetComponent<UILabel>();
			RankLabel = transform.FindChild("RankLabel").GetComponent<UILabel>();
			Label1 = transform.FindChild("Label1").GetComponent<UILabel>();
			Label2 = transform.FindChild("Label2").GetComponent<UILabel>();
			Label3 = transform.FindChild("Label3").GetComponent<UILabel>();
			Label4 = transform.FindChild("Label4").GetComponent<UILabel>();

			RankSp = transform.FindChild("RankIcon").GetComponent<UISprite>();
		}
	}

	

	/// <summary>
	/// The info object must be the proto type that matches type, or the cast in that case throws
	/// InvalidCastException; a type with no case only updates CurType and activates the row.
	/// </summary>
	public void SetInfo(object info,RANKTYPE type,int index)
	{
		Init();
		CurType = type;

		// Reactivates rows that HideShow hid, and freshly cloned copies of the hidden template.
		gameObject.SetActive(true);

		switch (type)
		{
			case RANKTYPE.RANK_LEVEL:
			{
				LevelRank t_info = (LevelRank)info;
				CurID = t_info.PlayerID;

				// The choice uses the row index but the sprite name uses the server's rank value;
				// an entry with Rank 2 at index 1 gets sprite "Rank2" and an empty RankLabel.
				if(index < 3)
				{
					// The text is cleared so the number does not show on top of the badge sprite.
					RankLabel.text = string.Empty;
					RankSp.gameObject.SetActive(true);
					RankSp.spriteName = "Rank"+t_info.Rank.ToString();
				}
				else
				{
					RankLabel.text = t_info.Rank.ToString();
					RankSp.gameObject.SetActive(false);
				}
				NameLabel.text = t_info.PlayerName;
				Label1.text = t_info.FightingPower.ToString();
				// The occupation is cast to byte before DataManager turns it into display text.
				Label2.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)t_info.PlayceOcc);
				Label3.text = t_info.PlayerLevel.ToString();
				Label4.text = t_info.PeakLevel.ToString();
				
			}
				break;
			case RANKTYPE.RANK_MONEY:
			{
				MoneyRank t_info = (MoneyRank)info;
				CurID = t_info.PlayerID;

				if(index < 3)
				{
					RankLabel.text = string.Empty;
					RankSp.gameObject.SetActive(true);
					RankSp.spriteName = "Rank"+t_info.Rank.ToString();
				}
				else
				{
					RankLabel.text = t_info.Rank.ToString();
					RankSp.gameObject.SetActive(false);
					
				}

				NameLabel.text = t_info.PlayerName;
				Label1.text = t_info.FightingPower.ToString();
				Label2.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)t_info.PlayceOcc);
				Label3.text = t_info.PlayerLevel.ToString();
				Label4.text = t_info.PlayerMoney.ToString();


				
				
			}
				break;
			case RANKTYPE.RANK_FIGHTPOWER:
			{
				PowerRank t_info = (PowerRank)info;
				CurID = t_info.PlayerID;
				
				if(index < 3)
				{
					RankLabel.text = string.Empty;
					RankSp.gameObject.SetActive(true);
					RankSp.spriteName = "Rank"+t_info.Rank.ToString();
				}
				else
				{
					RankLabel.text = t_info.Rank.ToString();
					RankSp.gameObject.SetActive(false);
				}
				NameLabel.text = t_info.PlayerName;
				Label1.text = t_info.FightingPower.ToString();
				Label2.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)t_info.PlayceOcc);
				Label3.text = t_info.PlayerLevel.ToString();
				Label4.text = t_info.PlayerMoney.ToString();


				

				
			}
				break;
			case RANKTYPE.RANK_ARENA:
			{
				AreanRank t_info = (AreanRank)info;
				CurID = t_info.PlayerID;
				
				if(index < 3)
				{
					RankLabel.text = string.Empty;
					RankSp.gameObject.SetActive(true);
					RankSp.spriteName = "Rank"+t_info.Rank.ToString();
				}
				else
				{
					RankLabel.text = t_info.Rank.ToString();
					RankSp.gameObject.SetActive(false);
				}
				NameLabel.text = t_info.PlayerName;
				Label1.text = t_info.FightingPower.ToString();
				Label2.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)t_info.PlayceOcc);
				Label3.text = t_info.PlayerLevel.ToString();
				Label4.text = t_info.PlayerMoney.ToString();
				
			}
				break;
			case RANKTYPE.RANK_FAMILY:
			{
				SociatyRank t_info = (SociatyRank)info;
				CurID = t_info.PlayerID; // 会长
				
				if(index < 3)
				{
					RankLabel.text = string.Empty;
					RankSp.gameObject.SetActive(true);
					RankSp.spriteName = "Rank"+t_info.Rank.ToString();
				}
				else
				{
					RankLabel.text = t_info.Rank.ToString();
					RankSp.gameObject.SetActive(false);
				}
				// Guild rows put the guild name in the name column and the leader's name in the
				// first value column.
				NameLabel.text = t_info.SociatyName;
				Label1.text = t_info.PlayerName;
				Label2.text = t_info.SociatyLevel.ToString();
				Label3.text = t_info.SociatyRoleNum.ToString();
				Label4.text = t_info.BattleIntegral.ToString();
				

			}
				break;
			case RANKTYPE.RANK_TOWER:
			{
				SweepRank t_info = (SweepRank)info;
				CurID = t_info.PlayerID;
				
				if(index < 3)
				{
					RankLabel.text = string.Empty;
					RankSp.gameObject.SetActive(true);
					RankSp.spriteName = "Rank"+t_info.Rank.ToString();
				}
				else
				{
					RankLabel.text = t_info.Rank.ToString();
					RankSp.gameObject.SetActive(false);
				}
				NameLabel.text = t_info.PlayerName;
				Label1.text = t_info.FightingPower.ToString();
				Label2.text = UnitySingleton<DataManager>.Instance.GetOccString((byte)t_info.PlayceOcc);
				// Tower rows replace the level and money columns with tower score and floor.
				Label3.text = t_info.TowerIntegral.ToString();
				Label4.text = t_info.PlayerFloor.ToString();								
				
			}
				break;


		}

	}

	public override void OnUIEvent(string name,EUIEvent envent)
	{
		switch (envent)
		{
			case EUIEvent.OnClick:
			{
				if(name.Equals("Btn_Find"))
				{
					// Sends the ID and type stored by the last SetInfo; before any SetInfo both
					// are still their default values.
					UnitySingleton<NetManager>.Instance.CheckRoleInfo(CurID,(int)CurType+1);
				}
			}
				break;
		}
	}

	/// <summary>
	/// The row object is kept for reuse by UIRankList rather than destroyed.
	/// </summary>
	public void HideShow()
	{
		gameObject.SetActive(false);
	}
}
