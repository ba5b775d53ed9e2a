/*
 * Runs the chat window: it looks up its child widgets once in Init, keeps the shared chat history
 * in DataManager.ChatList and the last few messages in DataManager.ChatBottomList, and redraws the
 * scrolling list and the three-line mini chat from those lists. AddChat is the entry point for new
 * messages: it numbers them, trims both lists and refreshes whichever view the message belongs to.
 * Two channel states work side by side: displayType filters which messages are listed, and curType
 * picks the channel that Send posts to and that the channel label shows. Every click arrives by
 * object name through OnUIEvent into _OnClick. The player action buttons act on the player stored
 * by ShowBtnList, and confirmations go through CreateTip and come back in OnMessageBox. Init must
 * run before the other methods, so Awake, Show and Clear each call it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.game;
using System.Text;
using com.game.proto;


public class UIChat : UIWindow
{
    /// <summary>
    /// Holds the toggle and name label of one friend row; FriendName keeps one per cloned row, in
    /// the same order as DataManager.FriendList.
    /// </summary>
    public struct ChatFriend
    {
        public UIToggle Check;
        public UILabel NameLabel;
    }
    /// <summary>
    /// AddChat drops the oldest entry only when the count is already above 255 before adding, so
    /// the list settles at 256 entries (256 -&gt; remove -&gt; 255 -&gt; add -&gt; 256).
    /// </summary>
    private const int MaxList = 255;

	/// <summary>
	/// UpdateDisChannel breaks only when the row counter is above 50, and it checks before filling
	/// a row, so up to 51 rows (counter 0 to 50) are shown.
	/// </summary>
	private const int MaxShow = 50;

	/// <summary>
	/// Maps a chat index to the row showing it. It is rebuilt on every UpdateDisChannel, and
	/// ShowBtnList and the close methods use it to set and clear a row's highlight.
	/// </summary>
	private Dictionary<int, UIChatItem> uiChats = new Dictionary<int, UIChatItem>();

	/// <summary>
	/// Indexes of the messages added through AddChat on this instance. UpdateDisChannel fills those
	/// rows with Init and any other ChatList entry with InitSpecialData.
	/// </summary>
	private List<int> ChatIndexList = new List<int>();

	/// <summary>
	/// Pre-incremented before use, so the first message gets index 1, and the 0 that the close
	/// methods write to CurChoseItemIndex matches no index assigned here.
	/// </summary>
	private int itemIndex;

	/// <summary>
	/// curType is the send channel and starts at the enum's default value until Show or Clear sets
	/// it. displayType is the list filter.
	/// </summary>
	private ECHATTYPE curType;private ECHATTYPE displayType = ECHATTYPE.CHAT_ALL;

	private GameObject objChannelsSelect;

	private GameObject objChatPrivate;

	private GameObject btnChoose;

	private GameObject objChooseList;

	private UILabel labPrivateName;

	private GameObject FaceObj;

	private UIGrid FaceGrid;

	private GameObject FaceItemObj;

	/// <summary>
	/// Tracks whether FacePanel is open. Btn_Face flips it, and Init resets it to false on every
	/// call.
	/// </summary>
	private bool bShowFace;

	private string strTargetName;

	private UIInput uiInputPrivateName;

	private UIInput uiInputChat;

	private UILabel uiLabType;

	private UITable uiTab;

	private UIScrollBar uiScroll;

	private UIChatItem chatItem;

	private UIScrollView uiDrag;

	private UIChatItem miniChat1;

	private UIChatItem miniChat2;

	private UIChatItem miniChat3;

	private UITable miniChatTab;

	private UIToggle allChannel;

	private UIToggle cheGuild;

	private UIToggle chePrivate;

	private UIToggle cheTeam;

	private UIToggle cheWorld;

	private UIToggle cheSystem;

	private GameObject FriendList;

	private SpringPanel FriendSpring;

	private UIGrid FriendGrid;

	private GameObject FriendObj;

	private bool bShowFriend;

	private GameObject BtnList;

	/// <summary>
	/// The player chosen through ShowBtnList. CloseBtnList and OnMessageBox clear it;
	/// CloseOthetBtnList leaves it so a pending confirmation can still use it.
	/// </summary>
	private long CurChosePlayerID;

	private string CurChosePlayerName = string.Empty;

	/// <summary>
	/// Guards the one-time lookups and instantiation in Init.
	/// </summary>
	private bool bInit;

	/// <summary>
	/// Friend row that was last checked, or -1 when none. ShowFriendList resets it so a stale row
	/// is never unchecked.
	/// </summary>
	private int OldChoseIndex = -1;

	private bool isShowfriends;

	/// <summary>
	/// Keyed by ECHATTYPE, each value is a toggle in ChooseList. Its values are copied to and from
	/// DataManager.allChannelSelect.
	/// </summary>
	private Hashtable chooseCheck = new Hashtable();

	/// <summary>
	/// Chat text saved by Hide. ChangeSelChannel puts it back into the input once and then empties
	/// it.
	/// </summary>
	private string OldStr = string.Empty;

	/// <summary>
	/// Private target name saved by Hide. ShowPrivatePanel takes it as the target once and then
	/// empties it.
	/// </summary>
	private string OldNameStr = string.Empty;

	/// <summary>
	/// Full width of the input label when no private-name prefix is shown. SetPrivateName subtracts
	/// the prefix width from it.
	/// </summary>
	private int uilabelWight = 587;

	private List<ChatFriend> FriendName = new List<ChatFriend>();
	/// <summary>
	/// Runs Init early so the widget fields exist before outside callers use the window.
	/// </summary>
	private void Awake()
	{
		Init();
	}

	public void Init()
	{
		// Everything inside runs once. The two face-panel lines after the block run on every call,
		// so the face panel is closed whenever Init is called again.
		if (!bInit)
		{
			bInit = true;
			labPrivateName = base.transform.FindChild("Label_privateName").GetComponent<UILabel>();
			objChannelsSelect = base.transform.FindChild("ChannelsSelect").gameObject;
			objChatPrivate = base.transform.FindChild("ChatPrivate").gameObject;
			uiInputPrivateName = objChatPrivate.transform.FindChild("InputPrivate").GetComponent<UIInput>();
			uiInputChat = base.transform.FindChild("Input").GetComponent<UIInput>();
			uiLabType = base.transform.Find("Channel/Label").GetComponent<UILabel>();
			uiTab = base.transform.Find("ChatList/Tabel").GetComponent<UITable>();
			uiScroll = base.transform.Find("ChatList/ScrollBar").GetComponent<UIScrollBar>();
			chatItem = base.transform.Find("ChatList/ChatItem").GetComponent<UIChatItem>();
			uiDrag = base.transform.FindChild("ChatList").GetComponent<UIScrollView>();
			allChannel = base.transform.FindChild("Chiose_Channel/C01_All").GetComponent<UIToggle>();
			cheGuild = base.transform.FindChild("Chiose_Channel/C04_Guild").GetComponent<UIToggle>();
			chePrivate = base.transform.FindChild("Chiose_Channel/C07_Private").GetComponent<UIToggle>();
			cheTeam = base.transform.FindChild("Chiose_Channel/C06_Team").GetComponent<UIToggle>();
			cheWorld = base.transform.FindChild("Chiose_Channel/C02_World").GetComponent<UIToggle>();
			cheSystem = base.transform.FindChild("Chiose_Channel/C08_System").GetComponent<UIToggle>();
			FriendList = base.transform.FindChild("FrendList").gameObject;
			FriendGrid = base.transform.FindChild("FrendList/List/Grid").GetComponent<UIGrid>();
			FriendObj = FriendGrid.transform.FindChild("FrendItem").gameObject;
			BtnList = base.transform.FindChild("BtnList").gameObject;
			btnChoose = base.transform.FindChild("Btn_Choose").gameObject;
			objChooseList = base.transform.FindChild("ChooseList").gameObject;
			// The six chooseCheck entries must be filled before InitChoose copies them into
			// allChannelSelect.
			chooseCheck[ECHATTYPE.CHAT_COCIATY] = objChooseList.transform.FindChild("CH_Guild").GetComponent<UIToggle>();
			chooseCheck[ECHATTYPE.CHAT_CAMP] = objChooseList.transform.FindChild("CH_Camp").GetComponent<UIToggle>();
			chooseCheck[ECHATTYPE.CHAT_WORLD] = objChooseList.transform.FindChild("CH_World").GetComponent<UIToggle>();
			chooseCheck[ECHATTYPE.CHAT_PRIVATE] = objChooseList.transform.FindChild("CH_Private").GetComponent<UIToggle>();
			chooseCheck[ECHATTYPE.CHAT_TEAM] = objChooseList.transform.FindChild("CH_Team").GetComponent<UIToggle>();
			chooseCheck[ECHATTYPE.CHAT_SYSTEM] = objChooseList.transform.FindChild("CH_System").GetComponent<UIToggle>();
			// Pre-creates the pooled rows under uiTab before any list refresh can reuse them by
			// child index.
			InitItem();
			BtnList.SetActive(false);
			bShowFriend = false;
			FriendList.SetActive(false);
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(710170), "FF8000");
			// Seeds allChannelSelect with the toggles' starting states, so the All view filter has
			// a value for each of the six types.
			InitChoose();
			FaceObj = base.transform.FindChild("FacePanel").gameObject;
			FaceGrid = FaceObj.transform.FindChild("Grid").GetComponent<UIGrid>();
			FaceItemObj = FaceGrid.transform.FindChild("FaceItem").gameObject;
			// The template stays inactive and keeps the bare name FaceItem, which _OnClick
			// excludes; each clone is named FaceItem plus its FaceDic key, and that key is what a
			// click appends to the input.
			FaceItemObj.SetActive(false);
			foreach (string current in UnitySingleton<DataManager>.Instance.FaceDic.Keys)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(FaceItemObj) as GameObject;
				if (gameObject != null)
				{
					gameObject.transform.parent = FaceGrid.transform;
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.name = "FaceItem" + current;
					UISprite component = gameObject.GetComponent<UISprite>();
					if (component != null)
					{
						component.spriteName = UnitySingleton<DataManager>.Instance.FaceDic[current];
					}
					gameObject.gameObject.SetActive(true);
				}
			}
			FaceGrid.repositionNow = true;
		}
		FaceObj.SetActive(false);
		bShowFace = false;
	}

	/// <summary>
	/// Creates 30 inactive rows named 00 to 29 under uiTab. UpdateDisChannel reuses children by
	/// position and instantiates new rows only past the pooled ones.
	/// </summary>
	private void InitItem()
	{
		for (int i = 0; i < 30; i++)
		{
			UIChatItem component = UnityEngine.Object.Instantiate(chatItem);
			component.gameObject.SetActive(false);
			component.gameObject.name = string.Format("{0:00}", i);
			component.transform.parent = uiTab.transform;
			component.transform.localPosition = new Vector3(0f, 0f, -20f);
			component.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Binds the three mini chat rows of an outside panel. It must be called before UpdateMiniChat
	/// or CleanMinChatItem, which use these fields and check only bInit.
	/// </summary>
	public void SetMiniChat(Transform chat)
	{
		miniChatTab = chat.FindChild("Tabel").GetComponent<UITable>();
		miniChatTab.transform.localPosition = new Vector3(-215.97f, -29.00002f, 0f);
		miniChat1 = miniChatTab.transform.FindChild("Chat1").GetComponent<UIChatItem>();
		miniChat2 = miniChatTab.transform.FindChild("Chat2").GetComponent<UIChatItem>();
		miniChat3 = miniChatTab.transform.FindChild("Chat3").GetComponent<UIChatItem>();
	}

	/// <summary>
	/// ChangeDisChannel comes after base.Show because UpdateDisChannel does nothing while
	/// showWindow is false. SetChoose then checks the tab toggle that matches displayType.
	/// </summary>
	public override void Show()
	{
		Init();
		base.Show();
		CloseBtnList();
		CloseOthetBtnList();
		objChooseList.SetActive(false);
		ChangeDisChannel(displayType);
		ChangeSelChannel(curType);
		SetChoose();
	}

	/// <summary>
	/// Puts the window back to listing all channels and sending on world. The saved texts are
	/// cleared last, so the next Show does not bring back old input.
	/// </summary>
	public void Clear()
	{
		Init();
		strTargetName = string.Empty;
		uiInputChat.value = string.Empty;
		labPrivateName.text = string.Empty;
		ChangeDisChannel(ECHATTYPE.CHAT_ALL);
		ChangeSelChannel(ECHATTYPE.CHAT_WORLD);
		HidePrivatePanel();
		HideChannelsSelect();
		OldNameStr = (OldStr = string.Empty);
	}

	public override void OnUIEvent(string name, EUIEvent envent)
	{
		// Only click events are handled; all other event types are ignored.
		switch (envent)
		{
		case EUIEvent.OnClick:
			_OnClick(name);
			break;
		}
	}

	private void ShowFriendList()
	{
		// Opens the friend panel and rebuilds its rows from the current friend list.
		FriendList.SetActive(true);
		OldChoseIndex = -1;
		SetFriendList();
	}

	/// <summary>
	/// The grid's first child is the FrendItem template, hence every childCount - 1. For example,
	/// with the template plus 3 clones (childCount 4) and 5 friends, the first branch relabels rows
	/// 0 to 2 and clones rows 3 and 4; with 2 friends, the else branch relabels rows 0 and 1 and
	/// hides row 2.
	/// </summary>
	private void SetFriendList()
	{
		// With no friends, the template itself is shown carrying message 700109. Its bare name
		// FrendItem is excluded from selection in _OnClick.
		if (UnitySingleton<DataManager>.Instance.FriendList.Count == 0)
		{
			FriendObj.SetActive(true);
			FriendObj.transform.FindChild("NameLabel").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(700109);
			return;
		}
		FriendObj.SetActive(false);
		int i;
		if (FriendGrid.transform.childCount - 1 <= UnitySingleton<DataManager>.Instance.FriendList.Count)
		{
			for (i = 0; i < FriendGrid.transform.childCount - 1; i++)
			{
				FriendName[i].NameLabel.text = UnitySingleton<DataManager>.Instance.FriendList[i].playerName;
				FriendName[i].Check.value = false;
				FriendName[i].Check.gameObject.SetActive(true);
			}
			for (i = FriendGrid.transform.childCount - 1; i < UnitySingleton<DataManager>.Instance.FriendList.Count; i++)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(FriendObj) as GameObject;
				gameObject.SetActive(true);
				gameObject.transform.parent = FriendGrid.transform;
				// The suffix written here is what _OnClick parses back with int.Parse to index
				// FriendName, so it must stay a plain number.
				gameObject.transform.name = "FrendItem" + Helper.IntToString(i, 2);
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				ChatFriend item = default(ChatFriend);
				item.Check = gameObject.GetComponent<UIToggle>();
				item.Check.value = false;
				item.NameLabel = gameObject.transform.FindChild("NameLabel").GetComponent<UILabel>();
				item.NameLabel.text = UnitySingleton<DataManager>.Instance.FriendList[i].playerName;
				FriendName.Add(item);
			}
		}
		else
		{
			for (i = 0; i < UnitySingleton<DataManager>.Instance.FriendList.Count; i++)
			{
				FriendName[i].NameLabel.text = UnitySingleton<DataManager>.Instance.FriendList[i].playerName;
				FriendName[i].Check.value = false;
				FriendName[i].Check.gameObject.SetActive(true);
			}
			for (i = UnitySingleton<DataManager>.Instance.FriendList.Count; i < FriendGrid.transform.childCount - 1; i++)
			{
				FriendName[i].Check.gameObject.SetActive(false);
				FriendName[i].NameLabel.text = string.Empty;
			}
		}
		FriendGrid.Reposition();
	}

	private void _OnClick(string name)
	{
		// Friend rows are recognised by name and return right away. The template's exact name is
		// excluded, and the parsed index is checked against FriendName.Count before use.
		if (name.IndexOf("FrendItem") != -1 && !name.Equals("FrendItem"))
		{
			int num = int.Parse(name.Replace("FrendItem", string.Empty));
			if (num < FriendName.Count)
			{
				if (OldChoseIndex != -1)
				{
					FriendName[OldChoseIndex].Check.value = false;
				}
				OldChoseIndex = num;
				ShowPrivate(FriendName[num].NameLabel.text);
				FriendName[num].Check.value = true;
			}
			return;
		}
		// A face click appends a code to the input and does not return, but no case in the switch
		// matches a FaceItem name.
		if (name.IndexOf("FaceItem") != -1 && !name.Equals("FaceItem"))
		{
			uiInputChat.value += "/c_" + name.Replace("FaceItem", string.Empty);
		}
		switch (name)
		{
		case "Btn_Close":
			CloseBtnList();
			Hide();
			AllChanneChooseOK(false);
			break;
		case "Channel":
			ShowChannelsSelect();
			break;
		case "Cancel":
			HideChannelsSelect();
			break;
		case "Btn_SendMess":
			Send();
			break;
		// Opens a private chat with the typed name unless it is empty or equals the main player's
		// DisName. The friend panel closes either way.
		case "BtnOk":
			if (!uiInputPrivateName.value.Equals(string.Empty))
			{
				if (uiInputPrivateName.value.Equals(UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DisName))
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700111));
				}
				else
				{
					ShowPrivate(uiInputPrivateName.value);
				}
			}
			FriendList.SetActive(false);
			bShowFriend = false;
			break;
		case "BtnFreind":
			ShowFriendList();
			break;
		case "C_Guild":
			ChangeSelChannel(ECHATTYPE.CHAT_COCIATY);
			break;
		case "C_Camp":
			ChangeSelChannel(ECHATTYPE.CHAT_CAMP);
			break;
		// Changes only the label text; curType stays as it was, so Send still uses the previous
		// channel.
		case "C_Horn":
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(700115), "FF0000");
			break;
		case "C_Private":
			ChangeSelChannel(ECHATTYPE.CHAT_PRIVATE);
			break;
		case "C_Team":
			ChangeSelChannel(ECHATTYPE.CHAT_TEAM);
			break;
		case "C_World":
			ChangeSelChannel(ECHATTYPE.CHAT_WORLD);
			break;
		// The All view has no channel of its own to send on, so sending falls back to world.
		case "C01_All":
			ChangeDisChannel(ECHATTYPE.CHAT_ALL);
			ChangeSelChannel(ECHATTYPE.CHAT_WORLD);
			break;
		case "C02_World":
			ChangeDisChannel(ECHATTYPE.CHAT_WORLD);
			ChangeSelChannel(ECHATTYPE.CHAT_WORLD);
			break;
		case "C08_System":
			ChangeDisChannel(ECHATTYPE.CHAT_SYSTEM);
			ChangeSelChannel(ECHATTYPE.CHAT_SYSTEM);
			break;
		case "C04_Guild":
			ChangeDisChannel(ECHATTYPE.CHAT_COCIATY);
			ChangeSelChannel(ECHATTYPE.CHAT_COCIATY);
			break;
		case "C05_Camp":
			ChangeDisChannel(ECHATTYPE.CHAT_CAMP);
			ChangeSelChannel(ECHATTYPE.CHAT_CAMP);
			break;
		case "C06_Team":
			ChangeDisChannel(ECHATTYPE.CHAT_TEAM);
			ChangeSelChannel(ECHATTYPE.CHAT_TEAM);
			break;
		case "C07_Private":
			ChangeDisChannel(ECHATTYPE.CHAT_PRIVATE);
			ChangeSelChannel(ECHATTYPE.CHAT_PRIVATE);
			break;
		case "Btn_Chat":
			if (!CurChosePlayerName.Equals(string.Empty))
			{
				ShowPrivate(CurChosePlayerName);
			}
			CloseBtnList();
			break;
		// Blocked in BalanceWAR and TRADEWAR scenes and while cross-server. Otherwise a
		// confirmation with index 2 opens, and OnMessageBox casts that index to E_NRELATION_TYPE.
		// CloseOthetBtnList keeps CurChosePlayerName so OnMessageBox can use it; the early returns
		// skip closing the list.
		case "Btn_Black":
			if (!CurChosePlayerName.Equals(string.Empty))
			{
				if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<GameApp>.Instance.isCrossServerNow)
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
					return;
				}
				if (UnitySingleton<DataManager>.Instance.GetBlack(CurChosePlayerName) == null)
				{
					string text2 = UnitySingleton<DataManager>.Instance.GetString(700244, CurChosePlayerName);
					UnitySingleton<UIManager>.Instance.CreateTip(false, 2, text2, this);
				}
				else
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700116));
				}
			}
			CloseOthetBtnList();
			break;
		// Same flow as Btn_Black, with confirmation index 3 and the foe lookup instead of the
		// blacklist.
		case "Btn_Foe":
			if (!CurChosePlayerName.Equals(string.Empty))
			{
				if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR || UnitySingleton<GameApp>.Instance.isCrossServerNow)
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
					return;
				}
				if (UnitySingleton<DataManager>.Instance.GetFoe(CurChosePlayerName) == null)
				{
					string text2 = UnitySingleton<DataManager>.Instance.GetString(700245, CurChosePlayerName);
					UnitySingleton<UIManager>.Instance.CreateTip(false, 3, text2, this);
				}
				else
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700116));
				}
			}
			CloseOthetBtnList();
			break;
		case "Btn_CloseBtn":
			CloseBtnList();
			break;
		// The cross-server check comes before the empty-name check here, and the confirmation uses
		// index 1.
		case "Btn_Friend":
			if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
				return;
			}
			if (!CurChosePlayerName.Equals(string.Empty))
			{
				if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
					return;
				}
				if (UnitySingleton<DataManager>.Instance.GetFriend(CurChosePlayerName) == null)
				{
					string text2 = UnitySingleton<DataManager>.Instance.GetString(700161, CurChosePlayerName);
					UnitySingleton<UIManager>.Instance.CreateTip(false, 1, text2, this);
				}
				else
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700117));
				}
			}
			CloseOthetBtnList();
			break;
		// Only shows tip 700118 when the main player has no family ID or a szFamilyJob other than
		// 1 or 2; no request is sent on this path.
		case "Btn_Trade":
			if (!CurChosePlayerName.Equals(string.Empty))
			{
				if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
					return;
				}
				if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID == 0L || (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob != 2 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob != 1))
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700118));
				}
			}
			CloseBtnList();
			break;
		// Sends a team request for CurChosePlayerID without checking the chosen name. In the
		// CAMPBATTLE scene, tip 700230 is shown instead.
		case "Btn_Group":
			if (UnitySingleton<GameApp>.Instance.isCrossServerNow)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
				return;
			}
			if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_BalanceWAR || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_TRADEWAR)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(710652));
				return;
			}
			if (UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_CAMPBATTLE)
			{
				UnitySingleton<NetManager>.Instance.SendReqAddTeam(CurChosePlayerID);
			}
			else
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700230));
			}
			BtnList.SetActive(false);
			CloseBtnList();
			break;
		case "Btn_SeeInfo":
			UnitySingleton<NetManager>.Instance.CheckRoleInfo(CurChosePlayerID, 1);
			CloseBtnList();
			break;
		// Btn_Choose opens the All-view channel filter. Tapping the list background cancels it,
		// and ChooseOK commits it.
		case "Btn_Choose":
			ShowAllChannelSel();
			break;
		case "ChooseList":
			AllChanneChooseOK(false);
			break;
		case "ChooseOK":
			AllChanneChooseOK(true);
			break;
		case "btn_friends":
			ShowFriendList();
			break;
		case "btnclose":
			FriendList.SetActive(false);
			break;
		case "Btn_Face":
			if (!bShowFace)
			{
				FaceObj.SetActive(true);
				bShowFace = true;
			}
			else
			{
				FaceObj.SetActive(false);
				bShowFace = false;
			}
			break;
		}
	}

	/// <summary>
	/// Loads the stored filter into the toggles before the list is shown. The cast unboxes whatever
	/// allChannelSelect holds for each chooseCheck key.
	/// </summary>
	private void ShowAllChannelSel()
	{
		foreach (ECHATTYPE key in chooseCheck.Keys)
		{
			((UIToggle)chooseCheck[key]).value = (bool)UnitySingleton<DataManager>.Instance.allChannelSelect[key];
		}
		objChooseList.SetActive(true);
	}

	/// <summary>
	/// true clears allChannelSelect, writes every toggle back into it and redraws the list. false
	/// resets the toggles from the stored values, so edits made without ChooseOK are dropped, as
	/// when the window closes.
	/// </summary>
	private void AllChanneChooseOK(bool bOk)
	{
		if (bOk)
		{
			UnitySingleton<DataManager>.Instance.allChannelSelect.Clear();
			foreach (ECHATTYPE key in chooseCheck.Keys)
			{
				UnitySingleton<DataManager>.Instance.allChannelSelect[key] = ((UIToggle)chooseCheck[key]).value;
			}
			UpdateDisChannel();
		}
		else
		{
			foreach (ECHATTYPE key2 in UnitySingleton<DataManager>.Instance.allChannelSelect.Keys)
			{
				((UIToggle)chooseCheck[key2]).value = (bool)UnitySingleton<DataManager>.Instance.allChannelSelect[key2];
			}
		}
		objChooseList.SetActive(false);
	}

	/// <summary>
	/// Copies each toggle's current state into allChannelSelect, overwriting the stored value for
	/// that type.
	/// </summary>
	private void InitChoose()
	{
		foreach (ECHATTYPE key in chooseCheck.Keys)
		{
			UnitySingleton<DataManager>.Instance.allChannelSelect[key] = ((UIToggle)chooseCheck[key]).value;
		}
	}

	/// <summary>
	/// Hides both the private-name entry panel and the friend list, and clears the friend flag.
	/// </summary>
	private void HidePrivatePanel()
	{
		objChatPrivate.SetActive(false);
		FriendList.SetActive(false);
		bShowFriend = false;
	}

	/// <summary>
	/// A name saved by Hide takes priority over strTargetName and is used only once. SetPrivateName
	/// hides the panel, so activating it must come after that call.
	/// </summary>
	private void ShowPrivatePanel()
	{
		if (!string.IsNullOrEmpty(OldNameStr))
		{
			strTargetName = OldNameStr;
			OldNameStr = string.Empty;
		}
		if (!string.IsNullOrEmpty(strTargetName))
		{
			SetPrivateName(strTargetName);
		}
		objChatPrivate.SetActive(true);
	}

	/// <summary>
	/// Closes the channel picker and then fits the input to curType: private shows the name panel;
	/// any other type removes the name prefix and puts the label back at x 9 with its full width.
	/// </summary>
	private void HideChannelsSelect()
	{
		objChannelsSelect.SetActive(false);
		if (curType == ECHATTYPE.CHAT_PRIVATE)
		{
			ShowPrivatePanel();
		}
		else
		{
			HidePrivatePanel();
			labPrivateName.text = string.Empty;
			uiInputChat.label.transform.localPosition = new Vector3(9f, 0f, -20f);
			uiInputChat.label.width = uilabelWight;
		}
	}

	private void ShowChannelsSelect()
	{
		objChannelsSelect.SetActive(true);
	}

	/// <summary>
	/// Btn_Choose, the filter button, is visible only in the All view.
	/// </summary>
	private void ChangeDisChannel(ECHATTYPE type)
	{
		displayType = type;
		UpdateDisChannel();
		if (displayType == ECHATTYPE.CHAT_ALL)
		{
			btnChoose.SetActive(true);
		}
		else
		{
			btnChoose.SetActive(false);
		}
	}

	/// <summary>
	/// CHAT_CAMP has no case of its own, so it checks the All tab.
	/// </summary>
	private void SetChoose()
	{
		switch (displayType)
		{
		case ECHATTYPE.CHAT_COCIATY:
			cheGuild.value = true;
			break;
		case ECHATTYPE.CHAT_PRIVATE:
			chePrivate.value = true;
			break;
		case ECHATTYPE.CHAT_TEAM:
			cheTeam.value = true;
			break;
		case ECHATTYPE.CHAT_WORLD:
			cheWorld.value = true;
			break;
		case ECHATTYPE.CHAT_SYSTEM:
			cheSystem.value = true;
			break;
		default:
			allChannel.value = true;
			break;
		}
	}

	/// <summary>
	/// CHAT_SYSTEM and CHAT_ALL have no case here, so choosing them leaves the label text
	/// unchanged.
	/// </summary>
	private void ChangeSelChannel(ECHATTYPE type)
	{
		curType = type;
		switch (type)
		{
		case ECHATTYPE.CHAT_COCIATY:
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(710009), "00FF00");
			break;
		case ECHATTYPE.CHAT_CAMP:
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(700119), "FFFF00");
			break;
		case ECHATTYPE.CHAT_PRIVATE:
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(700120), "FF00FF");
			break;
		case ECHATTYPE.CHAT_TEAM:
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(710095), "00FFFF");
			break;
		case ECHATTYPE.CHAT_WORLD:
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(710170), "FF8000");
			break;
		}
		// Restores text saved by Hide only once; any other channel change empties the input.
		if (!string.IsNullOrEmpty(OldStr))
		{
			uiInputChat.value = OldStr;
			OldStr = string.Empty;
		}
		else
		{
			uiInputChat.value = string.Empty;
		}
		// Called last so the private panel and input layout follow the new curType.
		HideChannelsSelect();
	}

	/// <summary>
	/// Rebuilds the list from newest to oldest, so row 0 holds the newest message that passes the
	/// filters.
	/// </summary>
	private void UpdateDisChannel()
	{
		if (!showWindow)
		{
			return;
		}
		if (!bInit)
		{
			Init();
		}
		uiChats.Clear();
		int num = 0;
		for (int num2 = UnitySingleton<DataManager>.Instance.ChatList.Count - 1; num2 >= 0; num2--)
		{
			// Messages from blacklisted senders are skipped and use no row.
			if (UnitySingleton<DataManager>.Instance.IsMyBlcak((uint)UnitySingleton<DataManager>.Instance.ChatList[num2].nSenderID))
			{
				continue;
			}
			ECHATTYPE type = UnitySingleton<DataManager>.Instance.ChatList[num2].type;
			// A message of another type is still shown if it is private and the view is not
			// system, or if the view is All. For example, with displayType TEAM, a PRIVATE message
			// is shown and a WORLD message is skipped.
			if (type != displayType)
			{
				if (type == ECHATTYPE.CHAT_PRIVATE && displayType == ECHATTYPE.CHAT_SYSTEM)
				{
					continue;
				}
				if (displayType != ECHATTYPE.CHAT_ALL && type != ECHATTYPE.CHAT_PRIVATE)
				{
					continue;
				}
			}
			if (displayType == ECHATTYPE.CHAT_ALL)
			{
				if (num > MaxShow)
				{
					break;
				}
				// In the All view, a type shows unless allChannelSelect holds false for it; a type
				// with no entry always shows.
				if (UnitySingleton<DataManager>.Instance.allChannelSelect.Contains(type) && !(bool)UnitySingleton<DataManager>.Instance.allChannelSelect[type])
				{
					continue;
				}
			}
			else if (num > MaxShow)
			{
				break;
			}
			UIChatItem uIChatItem = null;
			// Reuses the pooled child at position num when it exists. Otherwise a new row is
			// created and handed uiTab as its parent through Init or InitSpecialData.
			if (uiTab.transform.childCount > num)
			{
				uIChatItem = uiTab.transform.GetChild(num).GetComponent<UIChatItem>();
				if (ChatIndexList.Contains(UnitySingleton<DataManager>.Instance.ChatList[num2].index))
				{
					uIChatItem.Init(UnitySingleton<DataManager>.Instance.ChatList[num2], null, num);
				}
				else
				{
					uIChatItem.InitSpecialData(UnitySingleton<DataManager>.Instance.ChatList[num2], null, num);
				}
			}
			else
			{
				uIChatItem = UnityEngine.Object.Instantiate(chatItem);
				if (ChatIndexList.Contains(UnitySingleton<DataManager>.Instance.ChatList[num2].index))
				{
					uIChatItem.Init(UnitySingleton<DataManager>.Instance.ChatList[num2], uiTab.transform, num);
				}
				else
				{
					uIChatItem.InitSpecialData(UnitySingleton<DataManager>.Instance.ChatList[num2], uiTab.transform, num);
				}
			}
			num++;
			uiChats[UnitySingleton<DataManager>.Instance.ChatList[num2].index] = uIChatItem;
			uIChatItem = null;
		}
		int num3 = 0;
		// Rows past the last one filled are deactivated, and the filled rows' line counts are
		// summed into num3.
		for (int i = 0; i < uiTab.transform.childCount; i++)
		{
			if (i >= num)
			{
				uiTab.transform.GetChild(i).gameObject.SetActive(false);
			}
			else
			{
				num3 += uiTab.transform.GetChild(i).GetComponent<UIChatItem>().GetDataLineCount();
			}
		}
		uiTab.repositionNow = true;
		// Anchors the content to the bottom-left once the rows hold more than 15 lines in total.
		if (num3 > 15)
		{
			uiDrag.contentPivot = UIWidget.Pivot.BottomLeft;
		}
		uiDrag.ResetPosition();
		// A bar size below 0.99 means the content is taller than the view, so the list scrolls to
		// the end; otherwise it sits at the start.
		if (uiScroll.barSize < 0.99f)
		{
			uiScroll.value = 1f;
		}
		else
		{
			uiScroll.value = 0f;
		}
		uiDrag.transform.localPosition = new Vector3(-151.2f, uiDrag.transform.localPosition.y, uiDrag.transform.localPosition.z);
	}

	/// <summary>
	/// Scans ChatBottomList from newest to oldest and keeps the first three non-blacklisted
	/// entries: num2 is the newest, then num3, then num4. num counts how many were found, so the
	/// branches below fill that many rows and hide the rest.
	/// </summary>
	public void UpdateMiniChat()
	{
		if (!bInit)
		{
			return;
		}
		int num = 0;
		int num2 = -1;
		int num3 = -1;
		int num4 = -1;
		for (int num5 = UnitySingleton<DataManager>.Instance.ChatBottomList.Count - 1; num5 >= 0; num5--)
		{
			if (!UnitySingleton<DataManager>.Instance.IsMyBlcak((uint)UnitySingleton<DataManager>.Instance.ChatBottomList[num5].nSenderID))
			{
				num++;
				if (num2 == -1)
				{
					num2 = num5;
				}
				else if (num2 != -1 && num3 == -1)
				{
					num3 = num5;
				}
				else if (num2 != -1 && num3 != -1 && num4 == -1)
				{
					num4 = num5;
					break;
				}
			}
		}
		if (num >= 3)
		{
			miniChat1.InitMiniChat(UnitySingleton<DataManager>.Instance.ChatBottomList[num2]);
			miniChat2.InitMiniChat(UnitySingleton<DataManager>.Instance.ChatBottomList[num3]);
			miniChat3.InitMiniChat(UnitySingleton<DataManager>.Instance.ChatBottomList[num4]);
		}
		else if (num == 2)
		{
			miniChat1.InitMiniChat(UnitySingleton<DataManager>.Instance.ChatBottomList[num2]);
			miniChat2.InitMiniChat(UnitySingleton<DataManager>.Instance.ChatBottomList[num3]);
			miniChat3.Hide();
		}
		else if (num == 1)
		{
			miniChat1.InitMiniChat(UnitySingleton<DataManager>.Instance.ChatBottomList[num2]);
			miniChat2.Hide();
			miniChat3.Hide();
		}
		else
		{
			miniChat1.Hide();
			miniChat2.Hide();
			miniChat3.Hide();
		}
		miniChatTab.repositionNow = true;
	}

	/// <summary>
	/// Clears the three mini chat labels; SetMiniChat must have bound them first.
	/// </summary>
	public void CleanMinChatItem()
	{
		miniChat1.CleanLabel();
		miniChat2.CleanLabel();
		miniChat3.CleanLabel();
	}

	/// <summary>
	/// In LEVELARENA and EXPRESS scenes a message is dropped completely, including from the mini
	/// chat.
	/// </summary>
	public void AddChat(ChatInfo info)
	{
		if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_LEVELARENA || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_EXPRESS)
		{
			return;
		}
		// CHAT_BOTTOM messages skip the main history and go only to the mini chat list.
		if (info.type != ECHATTYPE.CHAT_BOTTOM)
		{
			if (UnitySingleton<DataManager>.Instance.ChatList.Count > MaxList)
			{
				UnitySingleton<DataManager>.Instance.ChatList.RemoveAt(0);
			}
			itemIndex++;
			info.index = itemIndex;
			UnitySingleton<DataManager>.Instance.ChatList.Add(info);
			ChatIndexList.Add(info.index);
			// Redraws only when UpdateDisChannel's filter would show this message type in the
			// current view.
			if (info.type == displayType || displayType == ECHATTYPE.CHAT_ALL || (info.type == ECHATTYPE.CHAT_PRIVATE && displayType != ECHATTYPE.CHAT_SYSTEM))
			{
				UpdateDisChannel();
			}
		}
		// Removal happens only when the count is above 5 before adding, so the list settles at six
		// entries (6 -> remove -> 5 -> add -> 6).
		if (UnitySingleton<DataManager>.Instance.ChatBottomList.Count > 5)
		{
			UnitySingleton<DataManager>.Instance.ChatBottomList.RemoveAt(0);
		}
		UnitySingleton<DataManager>.Instance.ChatBottomList.Add(info);
		UpdateMiniChat();
	}

	public void UpdateChatPanel()
	{
	}

	/// <summary>
	/// Shows the formatted name prefix and shifts the input text past it. For example, a 120-pixel
	/// prefix with font size 20 puts the input label at x 140 with a width of 587 - 120 = 467.
	/// </summary>
	public void SetPrivateName(string _name)
	{
		strTargetName = _name;
		string value = UnitySingleton<DataManager>.Instance.GetString(700121);
		uiInputPrivateName.value = string.Empty;
		labPrivateName.text = string.Format(value, _name);
		uiInputChat.label.transform.localPosition = new Vector3(labPrivateName.GetSizeX() + labPrivateName.fontSize, 0f, -20f);
		uiInputChat.label.width = uilabelWight - (int)labPrivateName.GetSizeX();
		HidePrivatePanel();
	}

	/// <summary>
	/// When the window is hidden, Show runs first, and with it Init and the channel restore, before
	/// switching to private and setting the name.
	/// </summary>
	public void ShowPrivate(string _name)
	{
		if (showWindow)
		{
			if (curType != ECHATTYPE.CHAT_PRIVATE)
			{
				ChangeSelChannel(ECHATTYPE.CHAT_PRIVATE);
				uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(700120), "FF00FF");
			}
			SetPrivateName(_name);
		}
		else
		{
			Show();
			ChangeSelChannel(ECHATTYPE.CHAT_PRIVATE);
			SetPrivateName(_name);
			uiLabType.text = Helper.SetColor(UnitySingleton<DataManager>.Instance.GetString(700120), "FF00FF");
		}
	}

	/// <summary>
	/// The branches are checked in order, and the first match wins. "&amp;changeline N" sends line
	/// N as an int; text over 90 characters is refused unless it starts with &amp;; guild chat
	/// needs a nonzero tradeID and team chat needs team members.
	/// </summary>
	private void Send()
	{
		if (uiInputChat.value.StartsWith("&changeline"))
		{
			string[] array = uiInputChat.value.Split(' ');
			string text = array[1];
			UnitySingleton<NetManager>.Instance.SendReqChangeLineMessage(int.Parse(text));
		}
		else if (uiInputChat.value.Length > 90 && uiInputChat.value[0] != '&')
		{
			UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700122));
		}
		else if (curType == ECHATTYPE.CHAT_COCIATY && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.tradeID == 0)
		{
			uiInputChat.value = string.Empty;
			UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700123));
		}
		else if (curType == ECHATTYPE.CHAT_TEAM && UnitySingleton<DataManager>.Instance.teamMember.Count == 0)
		{
			uiInputChat.value = string.Empty;
			UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700124));
		}
		else
		{
			ReqChatMessage reqChatMessage = new ReqChatMessage();
			if (curType == ECHATTYPE.CHAT_PRIVATE)
			{
				reqChatMessage.sendToPlayerName = strTargetName;
			}
			reqChatMessage.chatType = (int)curType;
			reqChatMessage.content = uiInputChat.value;
			// Square brackets are sent as 【 and 】; NGUI labels treat square-bracket sequences as
			// markup.
			reqChatMessage.content = reqChatMessage.content.Replace("[", "【");
			reqChatMessage.content = reqChatMessage.content.Replace("]", "】");
			string text2 = uiInputChat.value;
			// A backtick shortcut such as "`=100=5" becomes "&addgoods 100=5=0=0=0=0=0=0=0". This
			// replaces the content, so the bracket swap above does not apply to it, and fewer than
			// three '='-separated parts leave the text unchanged.
			if (text2.StartsWith("`"))
			{
				string[] array2 = text2.Split('=');
				if (array2.Length >= 3)
				{
					text2 = string.Format("&addgoods {0}={1}=0=0=0=0=0=0=0", array2[1], array2[2]);
					reqChatMessage.content = text2;
				}
			}
			// The two commands below return without clearing the input.
			if (text2.StartsWith("&testcg"))
			{
				StartCoroutine(TestCG(strTargetName, (int)curType));
				return;
			}
			if (text2.Equals("testpay"))
			{
				UnitySingleton<AllSDKManager>.Instance.BShowTestBtn = true;
				return;
			}
			// Private messages to the main player's own DisName are refused with a tip. The input
			// is cleared whether or not the message was sent.
			if (curType == ECHATTYPE.CHAT_PRIVATE && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DisName == reqChatMessage.sendToPlayerName)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TipType.TIP_SYSTEM, UnitySingleton<DataManager>.Instance.GetString(700111));
			}
			else
			{
				UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
			}
			uiInputChat.value = string.Empty;
		}
	}

	/// <summary>
	/// Sends a fixed series of chat requests on one reused message object, 0.1 seconds apart; the
	/// last two go out without a pause. As a coroutine of this component, it stops if the
	/// component's GameObject is deactivated or destroyed.
	/// </summary>
	private IEnumerator TestCG(string name, int chatType)
	{
		ReqChatMessage reqChatMessage = new ReqChatMessage();
		reqChatMessage.sendToPlayerName = name;
		reqChatMessage.chatType = chatType;
		reqChatMessage.content = "&mcmax 1000000";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&mcmin 1000000";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&hpmax 1000000000";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&testcz 1";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&testcz 100000";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&testfc";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));

		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&exp 1350000";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));

		yield return new WaitForSeconds(0.100f);
		reqChatMessage.content = "&addgoods 43002=155=0=0=0=0=0=0=0";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));

		reqChatMessage.content = "&hy 6000";
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes(reqChatMessage, (int)reqChatMessage.msgID));
	}

	/// <summary>
	/// Highlights the clicked row through uiChats and stores its index in
	/// DataManager.CurChoseItemIndex, so a later close can remove the highlight.
	/// </summary>
	public void ShowBtnList(long PlayerID, string playername, int index)
	{
		UnitySingleton<DataManager>.Instance.CurChoseItemIndex = index;
		if (uiChats.ContainsKey(index))
		{
			uiChats[index].SetColor(true);
		}
		CurChosePlayerID = PlayerID;
		CurChosePlayerName = playername;
		BtnList.SetActive(true);
		HidePrivatePanel();
	}

	/// <summary>
	/// Removes the highlight and forgets the chosen player.
	/// </summary>
	private void CloseBtnList()
	{
		if (uiChats.ContainsKey(UnitySingleton<DataManager>.Instance.CurChoseItemIndex))
		{
			uiChats[UnitySingleton<DataManager>.Instance.CurChoseItemIndex].SetColor(false);
		}
		UnitySingleton<DataManager>.Instance.CurChoseItemIndex = 0;
		CurChosePlayerID = 0L;
		CurChosePlayerName = string.Empty;
		BtnList.SetActive(false);
	}

	/// <summary>
	/// Removes the highlight but keeps CurChosePlayerName and CurChosePlayerID for a pending
	/// confirmation.
	/// </summary>
	private void CloseOthetBtnList()
	{
		if (uiChats.ContainsKey(UnitySingleton<DataManager>.Instance.CurChoseItemIndex))
		{
			uiChats[UnitySingleton<DataManager>.Instance.CurChoseItemIndex].SetColor(false);
		}
		UnitySingleton<DataManager>.Instance.CurChoseItemIndex = 0;
		BtnList.SetActive(false);
	}

	public override EUIType GetUIType()
	{
		return EUIType.UIChat;
	}

	/// <summary>
	/// Closes the window and drops any filter changes made without ChooseOK.
	/// </summary>
	public void HidChatUI()
	{
		Hide();
		AllChanneChooseOK(false);
	}

	/// <summary>
	/// Saves non-empty input and name text so Show can restore them once.
	/// </summary>
	public override void Hide()
	{
		base.Hide();
		if (!string.IsNullOrEmpty(uiInputPrivateName.value))
		{
			OldNameStr = uiInputPrivateName.value;
		}
		if (!string.IsNullOrEmpty(uiInputChat.value))
		{
			OldStr = uiInputChat.value;
		}
	}

	public ECHATTYPE GetCurChatType()
	{
		return curType;
	}

	/// <summary>
	/// Uses 710651 as the message box index, so OnMessageBox can tell it apart from the relation
	/// indexes 1 to 3.
	/// </summary>
	public void CorssFightWindow()
	{
		string text = UnitySingleton<DataManager>.Instance.GetString(710651);
		UnitySingleton<UIManager>.Instance.CreateTip(false, 710651, text, this);
	}

	/// <summary>
	/// OK on index 710651 connects the public socket; OK on any other index adds a relation of type
	/// index for the chosen name. The chosen player is cleared after every button.
	/// </summary>
	public override void OnMessageBox(int index, EBtnType btnType)
	{
		switch (btnType)
		{
		case EBtnType.OK:
			if (index == 710651)
			{
				UnitySingleton<NetManager>.Instance.ConnetPublicSocket();
			}
			else
			{
				UnitySingleton<NetManager>.Instance.AddRelation(CurChosePlayerName, (E_NRELATION_TYPE)index);
			}
			break;
		}
		CurChosePlayerName = string.Empty;
		CurChosePlayerID = 0L;
	}
}
