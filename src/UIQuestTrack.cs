/*
 * Drives a side panel of the main UI that shows tracked quests, the player's team or a demon tab,
 * and switches between them through showType. Quest entries are cloned from a template item into
 * the tabTrack grid and indexed in trackIndex by group id, then quest id. Each entry is named
 * QuestTrackItem_NN_group_quest_type so that OnUIEvent can parse a click back into ids. _showQuest
 * rebuilds the whole list from QuestManager, while addTrack, UpdateTrack and delTrack change
 * single entries. Team members come from DataManager.teamMember and go into gridTeam, either as
 * pooled ItemTeam rows named TeamM_id or as ItemLeftTeamTen cells when bBigTeam is set. Show must
 * run first, because InitCompnent looks up the child objects and builds the pools and indexes that
 * the other methods use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;
using UnityEngine;

public class UIQuestTrack : UIWindow
{
    /// <summary>
    /// Start and end of the PanelPosition slide that PanelMove plays when the tab changes: it moves
    /// in from x = -500 to x = 16 at a fixed y of -10.
    /// </summary>
    private Vector3 frompos = new Vector3(-500f, -10f, 0f);
    private Vector3 topos = new Vector3(16f, -10f, 0f);
    private TweenPosition tweenUIPos;
    private TweenPosition tweenBtnPos;
    private UISprite sprPos;
    /// <summary>
    /// The track item whose goods button was last copied into the main UI quest-item slot by
    /// ShowQuestUseGood.
    /// </summary>
    private Transform curhasgoodquest;
    /// <summary>
    /// True while a copied goods button sits in the main UI quest-item slot, so the next copy first
    /// destroys the old one.
    /// </summary>
    private bool showgood;
    /// <summary>
    /// True after moveGoIn has slid the panel to the left, so the next Btn_Scale click in moveUI
    /// slides it back out.
    /// </summary>
    private bool bInLeft;
    /// <summary>
    /// Guard read by moveUI; moveGoOut sets it and clears it again within the same call.
    /// </summary>
    private bool bInLeftMove;
    private GameObject objSelect;
    private UIToggle checkQuest;
    private UILabel label_teamOrTen;
    private UIGrid tabTrack;
    private GameObject QuestTrackItem;
    private UIGrid gridTeam;
    /// <summary>
    /// Which tab is shown: 0 is the quest list, 1 is the team list, 2 is the demon tab. addTeam,
    /// DelTeamMember, TeamDestroy and updateTeamInfo do nothing while it is 0.
    /// </summary>
    private int showType;
    /// <summary>
    /// Set by InitCompnent or InitCompnent2 once the child lookups have run; CloseSelect uses it to
    /// know objSelect exists.
    /// </summary>
    private bool bInit;
    private SpringPanel panelspring;
    /// <summary>
    /// Spring target captured at init, so PanelMove can put the scroll panel back to its first
    /// position.
    /// </summary>
    private Vector3 stratpos;
    /// <summary>
    /// Selected quest id; together with curSelectQuestGroup it keys the checked entry in
    /// trackIndex, and both being 0 means nothing is selected.
    /// </summary>
    private int CurSelectQuestID;
    private int curSelectQuestGroup;
    private GameObject TeamLeaderBtn;
    private GameObject Bg;
    /// <summary>
    /// Outer key is the quest group id, inner key is the quest id; a group's inner dictionary stays
    /// in place after its last quest is removed.
    /// </summary>
    private Dictionary<int, Dictionary<int, Item_QuestTrack>> trackIndex;
    /// <summary>
    /// Remaining count written by getKeyQuestString as a side effect and read by OnUIEvent when it
    /// calls FindRole.
    /// </summary>
    private int targetNum;
    /// <summary>
    /// Number of not-accepted quest entries added by _showNoAcceptQuest; ClearQusetTrack and Show
    /// reset it to 0.
    /// </summary>
    private int curNotGetCount;
    private TweenPosition PanelPosition;
    private GameObject btnTask;
    private GameObject btnDemon;
    private UIToggle chkDemon;
    private GameObject RoundObject;
    /// <summary>
    /// Normal team rows by player id, filled by addTeam; TeamM_ clicks look the member up here.
    /// </summary>
    private Dictionary<long, ItemLeftTeam> teamIndex;
    /// <summary>
    /// Large-team cells by player id, filled by AddTeamTen.
    /// </summary>
    private Dictionary<long, ItemLeftTeamTen> teamtenIndex;
    private GameObject objOutTeam;
    private ItemLeftTeamTen itemteamTenPrefab;
    private UIPanel teamtenPanel;
    /// <summary>
    /// Player id of the member whose action menu is open, 0 when none; the menu buttons send their
    /// requests for this id.
    /// </summary>
    private long curSelectMemberID;
    /// <summary>
    /// Name of the member whose action menu is open; empty means none, and the friend, family and
    /// whisper buttons then do nothing.
    /// </summary>
    private string curSelectName = string.Empty;

    /// <summary>
    /// A quest whose type has the numeric value 0 is added checked only when nothing is selected
    /// yet; every other quest is added unchecked. Afterwards the not-accepted entries are topped up
    /// and the grid is relaid out.
    /// </summary>
    public void addTrack(Quest quest, bool IsRun)
    {
        if (quest.m_nQuestType == 0 && this.CurSelectQuestID == 0 && this.curSelectQuestGroup == 0)
        {
            this.AddTrackItem(quest, true, IsRun);
        }
        else
        {
            this.AddTrackItem(quest, false, IsRun);
        }
        this._showNoAcceptQuest();
        this.tabTrack.repositionNow = true;
        this.CheckQusetDrag();
    }

    /// <summary>
    /// Public entry that relays out the quest grid and re-evaluates dragging; it does nothing
    /// before InitCompnent has found tabTrack.
    /// </summary>
    public void RepositionTabTrack()
    {
        if (this.tabTrack != null)
        {
            this.tabTrack.repositionNow = true;
            this.CheckQusetDrag();
        }
    }

    /// <summary>
    /// Coroutine form of RepositionTabTrack that waits half a second of scaled game time before the
    /// relayout.
    /// </summary>
    private IEnumerator Reposition()
    {
        yield return new WaitForSeconds(0.5f);

        this.tabTrack.repositionNow = true;
        CheckQusetDrag();
    }

    public void showQuest()
    {
        this._showQuest();
    }

    /// <summary>
    /// Looks up a text by id, keeps what follows its first '#', removes every remaining '#' and
    /// parses the rest as a goods id. For a text "abc#1234" this gives "#1234", then "1234", then
    /// goods 1234. The result is null when there is no '#', when the rest is not a pure integer or
    /// when GoodsManager knows no such goods.
    /// </summary>
    private GoodsData GetQuestGoods(int tragetstrid)
    {
        string @string = UnitySingleton<DataManager>.Instance.GetOrgString(tragetstrid);
        int num = @string.IndexOf("#");
        if (num != -1)
        {
            @string = @string.Substring(num);
            @string = @string.Replace("#", string.Empty);
            int num2 = 0;
            if (int.TryParse(@string, out num2))
            {
                GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(num2);
                if (goods != null)
                {
                    return goods;
                }
                return null;
            }
        }
        return null;
    }

    /// <summary>
    /// Empties the quest list so it can be rebuilt. CancelSelect runs first because it needs
    /// trackIndex to find the checked item.
    /// </summary>
    private void ClearQusetTrack()
    {
        if (!this.bInit)
        {
            this.InitCompnent();
        }
        this.CancelSelect();
        this.curNotGetCount = 0;
        // childCount is read once, so the loop visits each item that existed at the start.
        int childCount = this.tabTrack.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Item_QuestTrack component = this.tabTrack.transform.GetChild(i).GetComponent<Item_QuestTrack>();
            component.DestroyMe();
        }
        // Unparenting every child at once drops childCount to 0 immediately, so CheckQusetDrag and
        // later counts do not see the items being destroyed.
        this.tabTrack.transform.DetachChildren();
        // This shared list of already shown quest groups is also filled by _showNoAcceptQuest;
        // clearing it lets those group entries be added again on the next rebuild.
        UnitySingleton<DataManager>.Instance.Quest_groupid_1.Clear();
        this.trackIndex.Clear();
        this.tabTrack.repositionNow = true;
    }

    /// <summary>
    /// Rebuilds the quest list: clears it, adds every current quest from QuestManager.NowQuestList,
    /// then adds the not-accepted entries and scrolls the grid back to its top position.
    /// </summary>
    private void _showQuest()
    {
        this.ClearQusetTrack();
        for (int i = 0; i < UnitySingleton<QuestManager>.Instance.NowQuestList.Count; i++)
        {
            // A quest is added unchecked only when both its group and its id differ from the
            // stored selection; a match on either one adds it checked. ClearQusetTrack has already
            // run CancelSelect, which may have reset both values to 0.
            if (this.curSelectQuestGroup != UnitySingleton<QuestManager>.Instance.NowQuestList[i].GroupID && this.CurSelectQuestID != UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestID)
            {
                this.AddTrackItem(UnitySingleton<QuestManager>.Instance.NowQuestList[i], false, true);
            }
            else
            {
                this.AddTrackItem(UnitySingleton<QuestManager>.Instance.NowQuestList[i], true, true);
            }
        }
        this._showNoAcceptQuest();
        this.tabTrack.repositionNow = true;
        this.CheckQusetDrag();
        // With a SpringPosition on the grid it springs back to the top position; without one it
        // jumps there directly.
        if (this.tabTrack.GetComponent<SpringPosition>() != null)
        {
            this.tabTrack.GetComponent<SpringPosition>().target = new Vector3(-12f, 109f, -23f);
            this.tabTrack.GetComponent<SpringPosition>().enabled = true;
        }
        else
        {
            this.tabTrack.transform.localPosition = new Vector3(-12f, 109f, -23f);
        }
        this.RoundObject.SetActive(false);
    }

    /// <summary>
    /// Removes one tracked entry; a selection pointing at it is cleared first so the selection
    /// never refers to a destroyed item. Unknown ids and a null stored entry are ignored.
    /// </summary>
    public void delTrack(int qID, int gID)
    {
        if (this.trackIndex.ContainsKey(gID) && this.trackIndex[gID].ContainsKey(qID))
        {
            if (null == this.trackIndex[gID][qID])
            {
                return;
            }
            if (qID == this.CurSelectQuestID && gID == this.curSelectQuestGroup)
            {
                this.CurSelectQuestID = 0;
                this.curSelectQuestGroup = 0;
            }
            this.trackIndex[gID][qID].DestroyMe();
            this.trackIndex[gID].Remove(qID);
            this.tabTrack.repositionNow = true;
            this.CheckQusetDrag();
        }
    }

    /// <summary>
    /// Unchecks the selected entry and clears the selection. When the selection is not in
    /// trackIndex, the stored ids are left unchanged; when the stored entry is null it returns
    /// without changing them.
    /// </summary>
    private void CancelSelect()
    {
        if (this.curSelectQuestGroup == 0 && this.CurSelectQuestID == 0)
        {
            return;
        }
        if (this.trackIndex.ContainsKey(this.curSelectQuestGroup) && this.trackIndex[this.curSelectQuestGroup].ContainsKey(this.CurSelectQuestID))
        {
            if (null == this.trackIndex[this.curSelectQuestGroup][this.CurSelectQuestID])
            {
                return;
            }
            this.trackIndex[this.curSelectQuestGroup][this.CurSelectQuestID].SetCheck(false);
            this.CurSelectQuestID = 0;
            this.curSelectQuestGroup = 0;
        }
    }

    /// <summary>
    /// Registers an entry under group, then quest; a second object for a quest id already present
    /// is ignored and the first one stays indexed.
    /// </summary>
    private void AddIndex(int qID, int gID, Item_QuestTrack obj)
    {
        if (this.trackIndex.ContainsKey(gID))
        {
            if (!this.trackIndex[gID].ContainsKey(qID))
            {
                this.trackIndex[gID].Add(qID, obj);
            }
        }
        else
        {
            Dictionary<int, Item_QuestTrack> dictionary = new Dictionary<int, Item_QuestTrack>();
            dictionary.Add(qID, obj);
            this.trackIndex.Add(gID, dictionary);
        }
    }

    /// <summary>
    /// Returns null when either the group or the quest id is missing from trackIndex.
    /// </summary>
    private Item_QuestTrack GetTrack(int qID, int gID)
    {
        if (this.trackIndex.ContainsKey(gID))
        {
            if (this.trackIndex[gID].ContainsKey(qID))
            {
                return this.trackIndex[gID][qID].GetComponent<Item_QuestTrack>();
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the text of an already shown entry after its quest changed; it returns without
    /// effect when the quest or its entry is gone.
    /// </summary>
    public void UpdateTrack(int qID, int gId)
    {
        Quest questByID = UnitySingleton<QuestManager>.Instance.GetQuestByID(qID, gId);
        if (questByID != null)
        {
            Item_QuestTrack track = this.GetTrack(qID, gId);
            if (track == null)
            {
                return;
            }
            string text = string.Empty;
            // Prefix text by quest type; NEW_HIDE and both camp types share one prefix, and types
            // not listed get none.
            switch (questByID.m_nQuestType)
            {
                case EQuestType.QUESTTYPE_NEW_COMMON:
                    text += UnitySingleton<DataManager>.Instance.GetString(700218);
                    break;
                case EQuestType.QUESTTYPE_NEW_HIDE:
                    text += UnitySingleton<DataManager>.Instance.GetString(700222);
                    break;
                case EQuestType.QUESTTYPE_COMMON:
                    text += UnitySingleton<DataManager>.Instance.GetString(700219);
                    break;
                case EQuestType.QUESTTYPE_NEW_LOOP2:
                    text += UnitySingleton<DataManager>.Instance.GetString(700220);
                    break;
                case EQuestType.QUESTTYPE_NEW_LOOP:
                    text += UnitySingleton<DataManager>.Instance.GetString(700221);
                    break;
                case EQuestType.QUESTTYPE_CAMP:
                case EQuestType.QUESTTYPE_CAMP_NOLOOP:
                    text += UnitySingleton<DataManager>.Instance.GetString(700222);
                    break;
                case EQuestType.QUESTTYPE_TRADE:
                    text += UnitySingleton<DataManager>.Instance.GetString(700223);
                    break;
                case EQuestType.QUESTTYPE_ACTIVE:
                    text += UnitySingleton<DataManager>.Instance.GetString(700224);
                    break;
            }
            text += questByID.m_strQuestName;
            // "[-]" closes an NGUI colour tag that the prefix string is expected to open for this
            // type.
            if (questByID.m_nQuestType == 0)
            {
                text += "[-]\n";
            }
            else
            {
                text += "\n";
            }
            GoodsData goodsData = null;
            if (questByID.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
            {
                text += Helper.GetQuestFinished(questByID.m_endNpc);
                text += MySingleton<Helper>.Instance.GetQuestStateStr(questByID.mQuestState);
            }
            else if (questByID.mQuestState == EQuestState.QUEST_STATE_DOING)
            {
                // Unlike AddTrackItem, every unfinished variable is listed here, each with its own
                // (current/final) count, and the state string is appended once after all of them.
                // Variables with a final value of 0 or already at their final value are skipped.
                foreach (QuestVariable current in questByID.m_mQuestVariable.Values)
                {
                    if (current.m_nFinalValue > 0 && current.m_nFinalValue != current.m_nCurrentValue)
                    {
                        // For these task types the description is a format string that takes the
                        // final value, so a "{0}" in it is replaced by the target count.
                        if (questByID.m_ntaskType == ETaskType.Quest_EnterMap || questByID.m_ntaskType == ETaskType.Quest_FinishedOtherQuest)
                        {
                            text += string.Format(UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc), current.m_nFinalValue.ToString());
                            string prefix = text;
                            text = string.Concat(new object[]{prefix, "(", current.m_nCurrentValue, "/", current.m_nFinalValue, ")"});
                        }
                        else if (questByID.m_ntaskType == ETaskType.Quest_LevelLimit)
                        {
                            string prefix = text;
                            text = string.Concat(new object[]{prefix, string.Format(UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc), current.m_nFinalValue.ToString()), "(", UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel, "/", current.m_nFinalValue.ToString(), ")"});
                        }
                        else
                        {
                            text += UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc);
                            string prefix = text;
                            text = string.Concat(new object[]{prefix, "(", current.m_nCurrentValue, "/", current.m_nFinalValue, ")"});
                        }
                        // Use-goods tasks remember the goods of the first unfinished variable, so
                        // the entry can show a goods button.
                        if (goodsData == null && questByID.m_ntaskType == ETaskType.Quest_UseGood)
                        {
                            goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(current.index);
                        }
                    }
                }
                text += MySingleton<Helper>.Instance.GetQuestStateStr(questByID.mQuestState);
            }
            string keyQuestString = this.getKeyQuestString(questByID);
            track.SetFlyIcon(keyQuestString);
            // The true argument is passed in the position where AddTrackItem passes its bCheck
            // value.
            track.Init(text, true, goodsData, questByID);
        }
    }

    /// <summary>
    /// Same lookup as GetTrack but with the group id first; true means the quest already has an
    /// entry.
    /// </summary>
    private bool hasQuest(int gid, int qid)
    {
        return this.trackIndex.ContainsKey(gid) && this.trackIndex[gid].ContainsKey(qid);
    }

    /// <summary>
    /// Creates one entry for an accepted quest, fills its text, names it for click parsing, indexes
    /// it and optionally makes it the selection. It returns at once when the quest already has an
    /// entry.
    /// </summary>
    private void AddTrackItem(Quest quest, bool bCheck, bool isRun)
    {
        if (this.hasQuest(quest.GroupID, quest.m_nQuestID))
        {
            return;
        }
        // hasQuest just returned false for this key, so GetTrack returns null here and a fresh
        // copy of the template is always made.
        Item_QuestTrack item_QuestTrack = this.GetTrack(quest.m_nQuestID, quest.GroupID);
        if (item_QuestTrack != null)
        {
            this.curNotGetCount--;
        }
        else
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(this.QuestTrackItem) as GameObject;
            item_QuestTrack = gameObject.GetComponent<Item_QuestTrack>();
        }
        item_QuestTrack.gameObject.SetActive(true);
        string text = string.Empty;
        switch (quest.m_nQuestType)
        {
            case EQuestType.QUESTTYPE_NEW_COMMON:
                text += UnitySingleton<DataManager>.Instance.GetString(700218);
                break;
            case EQuestType.QUESTTYPE_NEW_HIDE:
                text += UnitySingleton<DataManager>.Instance.GetString(700222);
                break;
            case EQuestType.QUESTTYPE_COMMON:
                text += UnitySingleton<DataManager>.Instance.GetString(700219);
                break;
            case EQuestType.QUESTTYPE_NEW_LOOP2:
                text += UnitySingleton<DataManager>.Instance.GetString(700220);
                break;
            case EQuestType.QUESTTYPE_NEW_LOOP:
                text += UnitySingleton<DataManager>.Instance.GetString(700221);
                break;
            case EQuestType.QUESTTYPE_CAMP:
            case EQuestType.QUESTTYPE_CAMP_NOLOOP:
                text += UnitySingleton<DataManager>.Instance.GetString(700222);
                break;
            case EQuestType.QUESTTYPE_TRADE:
                text += UnitySingleton<DataManager>.Instance.GetString(700223);
                break;
            case EQuestType.QUESTTYPE_ACTIVE:
                text += UnitySingleton<DataManager>.Instance.GetString(700224);
                break;
        }
        text += quest.m_strQuestName;
        if (quest.m_nQuestType == 0)
        {
            text += "[-]\n";
        }
        else
        {
            text += "\n";
        }
        GoodsData goodsData = null;
        // Only the first variable the dictionary yields is examined, because the loop ends with an
        // unconditional break. An unfinished variable gets the DOING state string, one at its
        // final value gets the CANDILIVER state string, and each ends with a newline.
        if (quest.mQuestState == EQuestState.QUEST_STATE_DOING)
        {
            foreach (QuestVariable current in quest.m_mQuestVariable.Values)
            {
                if (current.m_nFinalValue > 0 && current.m_nFinalValue != current.m_nCurrentValue)
                {
                    // As in UpdateTrack, the description takes the final value as its format
                    // argument for map-entry and finish-other-quest tasks.
                    if (quest.m_ntaskType == ETaskType.Quest_EnterMap || quest.m_ntaskType == ETaskType.Quest_FinishedOtherQuest)
                    {
                        text += string.Format(UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc), current.m_nFinalValue.ToString());
                        string prefix = text;
                        text = string.Concat(new object[]{prefix, "(", current.m_nCurrentValue, "/", current.m_nFinalValue, ")"});
                    }
                    else if (quest.m_ntaskType == ETaskType.Quest_LevelLimit)
                    {
                        string prefix = text;
                        text = string.Concat(new object[]{prefix, string.Format(UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc), current.m_nFinalValue.ToString()), "(", UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel, "/", current.m_nFinalValue.ToString(), ")"});
                    }
                    else
                    {
                        text += UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc);
                        string prefix = text;
                        text = string.Concat(new object[]{prefix, "(", current.m_nCurrentValue, "/", current.m_nFinalValue, ")"});
                    }
                    if (goodsData == null && quest.m_ntaskType == ETaskType.Quest_UseGood)
                    {
                        goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(current.index);
                    }
                    text = text + MySingleton<Helper>.Instance.GetQuestStateStr(EQuestState.QUEST_STATE_DOING) + "\n";
                }
                else if (current.m_nFinalValue > 0 && current.m_nFinalValue == current.m_nCurrentValue)
                {
                    if (quest.m_ntaskType == ETaskType.Quest_EnterMap || quest.m_ntaskType == ETaskType.Quest_FinishedOtherQuest)
                    {
                        text += string.Format(UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc), current.m_nFinalValue);
                        string prefix = text;
                        text = string.Concat(new object[]{prefix, "(", current.m_nCurrentValue, "/", current.m_nFinalValue, ")"});
                    }
                    else if (quest.m_ntaskType == ETaskType.Quest_LevelLimit)
                    {
                        string prefix = text;
                        text = string.Concat(new object[]{prefix, string.Format(UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc), current.m_nFinalValue.ToString()), "(", UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel, "/", current.m_nFinalValue.ToString(), ")"});
                    }
                    else
                    {
                        text += UnitySingleton<DataManager>.Instance.GetString(current.m_strVarDesc);
                        string prefix = text;
                        text = string.Concat(new object[]{prefix, "(", current.m_nCurrentValue, "/", current.m_nFinalValue, ")"});
                    }
                    if (goodsData == null && quest.m_ntaskType == ETaskType.Quest_UseGood)
                    {
                        goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(current.index);
                    }
                    text = text + MySingleton<Helper>.Instance.GetQuestStateStr(EQuestState.QUEST_STATE_CANDILIVER) + "\n";
                }
                break;
            }
        }
        else if (quest.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
        {
            text += Helper.GetQuestFinished(quest.m_endNpc);
            text += MySingleton<Helper>.Instance.GetQuestStateStr(quest.mQuestState);
        }
        // The entry is parented to the grid with unit scale and zero position, so the grid's next
        // relayout places it.
        item_QuestTrack.transform.parent = this.tabTrack.transform;
        item_QuestTrack.transform.localScale = Vector3.one;
        item_QuestTrack.transform.localPosition = Vector3.zero;
        // The name must be set before any click can arrive, because OnUIEvent reads the ids from
        // it.
        this.SetQuestTrackName(item_QuestTrack.transform, quest.m_nQuestType, quest.m_nQuestID, quest.GroupID, isRun);
        this.AddIndex(quest.m_nQuestID, quest.GroupID, item_QuestTrack);
        string keyQuestString = this.getKeyQuestString(quest);
        item_QuestTrack.SetFlyIcon(keyQuestString);
        item_QuestTrack.Init(text, bCheck, goodsData, quest);
        // Selecting a new entry unchecks the previous selection first, so at most one entry in
        // trackIndex is checked.
        if (bCheck)
        {
            this.CancelSelect();
            this.CurSelectQuestID = quest.m_nQuestID;
            this.curSelectQuestGroup = quest.GroupID;
            item_QuestTrack.SetCheck(true);
        }
        else
        {
            item_QuestTrack.SetCheck(false);
        }
        // The accept-task guide trigger is fired only while no guide is being shown.
        if (!UnitySingleton<UIManager>.Instance.IsShowGuide)
        {
            UnitySingleton<UIManager>.Instance.OnGuide(GuideTriggerType.AcceptTask, quest.GroupID, quest.m_nQuestID);
        }
    }

    /// <summary>
    /// Copies the Btn_Goods child of a track item into the main UI quest-item slot, or empties that
    /// slot when good is null. It returns without change if either the slot or the button is
    /// missing.
    /// </summary>
    private void ShowQuestUseGood(GoodsData good, Transform trn)
    {
        Transform transform = trn.FindChild("Btn_Goods");
        Transform transform2 = UnitySingleton<UIManager>.Instance.uiMainController.Get_QuestItem();
        if (transform2 == null || transform == null)
        {
            return;
        }
        if (good != null)
        {
            Transform transform3 = UnityEngine.Object.Instantiate(transform) as Transform;
            // When a copy is already shown, the slot's first child is destroyed and detached
            // before the new copy is parented, so only one copy stays in the slot.
            if (this.showgood)
            {
                if (transform2.GetChild(0) != null)
                {
                    UnityEngine.Object.Destroy(transform2.GetChild(0).gameObject);
                    transform2.DetachChildren();
                }
                transform3.name = transform.name;
                transform3.parent = transform2;
                transform3.localPosition = new Vector3(0f, 0f, 0f);
                transform3.localScale = new Vector3(1f, 1f, 1f);
                transform3.gameObject.SetActive(true);
            }
            else
            {
                transform3.name = transform.name;
                transform3.parent = transform2;
                transform3.localPosition = new Vector3(0f, 0f, 0f);
                transform3.localScale = new Vector3(1f, 1f, 1f);
                transform3.gameObject.SetActive(true);
                this.showgood = true;
            }
            this.curhasgoodquest = trn;
        }
        else
        {
            if (this.showgood && transform2.GetChild(0) != null)
            {
                UnityEngine.Object.Destroy(transform2.GetChild(0).gameObject);
                transform2.DetachChildren();
            }
            this.showgood = false;
        }
    }

    /// <summary>
    /// Dragging on each entry is switched on only when the grid holds more than 3 entries; with 3
    /// or fewer every entry's UIDragObject is disabled.
    /// </summary>
    private void CheckQusetDrag()
    {
        bool enabled = false;
        if (this.tabTrack.transform.childCount > 3)
        {
            enabled = true;
        }
        for (int i = 0; i < this.tabTrack.transform.childCount; i++)
        {
            UIDragObject component = this.tabTrack.transform.GetChild(i).GetComponent<UIDragObject>();
            if (component != null)
            {
                component.enabled = enabled;
            }
        }
    }

    /// <summary>
    /// Builds the name QuestTrackItem_NN_group_quest_type. NN starts at 0 for an accepted quest and
    /// at 8 for a not-accepted one, then adds a per-type amount: COMMON +6, LOOP +5, TRADE +4, camp
    /// types +3, LOOP2 +2, ACTIVE +1. A not-accepted COMMON quest therefore gets 14, and NEW_COMMON
    /// is always 0.
    /// </summary>
    private void SetQuestTrackName(Transform tranObj, EQuestType type, int qID, int gID, bool IsGet)
    {
        int num = 0;
        if (!IsGet)
        {
            num = 8;
        }
        EQuestType type2 = type;
        switch (type2)
        {
            case EQuestType.QUESTTYPE_NEW_COMMON:
                num = 0;
                break;
            case EQuestType.QUESTTYPE_NEW_HIDE:
                break;
            case EQuestType.QUESTTYPE_COMMON:
                num += 6;
                break;
            case EQuestType.QUESTTYPE_NEW_LOOP2:
                num += 2;
                break;
            case EQuestType.QUESTTYPE_NEW_LOOP:
                num += 5;
                break;
            default:
                if (type2 != EQuestType.QUESTTYPE_CAMP)
                {
                    if (type2 != EQuestType.QUESTTYPE_CAMP_NOLOOP)
                    {
                        if (type2 == EQuestType.QUESTTYPE_TRADE)
                        {
                            num += 4;
                        }
                        else if (type2 == EQuestType.QUESTTYPE_ACTIVE)
                        {
                            num++;
                        }
                    }
                    else
                    {
                        num += 3;
                    }
                }
                else
                {
                    num += 3;
                }
                break;
        }
        // OnUIEvent splits this name on '_' and reads the group from part 2, the quest id from
        // part 3 and the numeric type from part 4.
        tranObj.name = string.Concat(new object[]{"QuestTrackItem_", Helper.IntToString(num, 2), "_", gID, "_", qID, "_", (int)type});
    }

    /// <summary>
    /// Creates an entry for a quest that can be accepted but is not yet accepted: it has no Quest
    /// object, is never checked, and shows the giving NPC as its fly icon when QuestManager names
    /// one.
    /// </summary>
    private void AddTrackItem(int gID, int qID, string qName, EQuestType qType)
    {
        if (this.hasQuest(gID, qID))
        {
            return;
        }
        GameObject gameObject = UnityEngine.Object.Instantiate(this.QuestTrackItem) as GameObject;
        Item_QuestTrack item_QuestTrack = gameObject.GetComponent<Item_QuestTrack>();
        item_QuestTrack.gameObject.SetActive(true);
        item_QuestTrack.transform.parent = this.tabTrack.transform;
        item_QuestTrack.transform.localScale = Vector3.one;
        item_QuestTrack.transform.localPosition = Vector3.zero;
        this.SetQuestTrackName(item_QuestTrack.transform, qType, qID, gID, false);
        this.AddIndex(qID, gID, item_QuestTrack);
        string text = UnitySingleton<QuestManager>.Instance.FindQuestNpcGet(qID, gID);
        if (!string.IsNullOrEmpty(text))
        {
            item_QuestTrack.SetFlyIcon(text);
        }
        item_QuestTrack.Init(qName, false, null, null);
        item_QuestTrack.SetCheck(false);
    }

    /// <summary>
    /// Picks the name of the target to walk to: the end NPC for a quest ready to hand in, or for a
    /// quest in progress the first unfinished variable whose GetOldName result is not empty. Any
    /// other state gives an empty string.
    /// </summary>
    private string getKeyQuestString(Quest quest)
    {
        string text = string.Empty;
        if (quest.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
        {
            MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(quest.m_endNpc);
            if (monster != null)
            {
                text = monster.Name;
            }
        }
        else if (quest.mQuestState == EQuestState.QUEST_STATE_DOING)
        {
            foreach (QuestVariable current in quest.m_mQuestVariable.Values)
            {
                if (current.m_nFinalValue > 0 && current.m_nFinalValue != current.m_nCurrentValue)
                {
                    // Side effect: the remaining count is stored for OnUIEvent's FindRole call.
                    // With a final value of 10 and a current value of 3, targetNum becomes 7.
                    this.targetNum = current.m_nFinalValue - current.m_nCurrentValue;
                    text = UnitySingleton<DataManager>.Instance.GetOldName(current.m_strVarDesc);
                    if (!string.IsNullOrEmpty(text))
                    {
                        text = UnitySingleton<DataManager>.Instance.GetOldName(current.m_strVarDesc);
                        break;
                    }
                }
            }
        }
        return text;
    }

    /// <summary>
    /// Destroys the entries of accepted quests whose q_group_id is not in
    /// DataManager.Quest_groupid_1; entries without a Quest object are kept.
    /// </summary>
    private void CheckDelteGroupTask()
    {
        int childCount = this.tabTrack.transform.childCount;
        bool flag = false;
        for (int i = 0; i < childCount; i++)
        {
            Item_QuestTrack component = this.tabTrack.transform.GetChild(i).GetComponent<Item_QuestTrack>();
            Quest quest = component.Getquest();
            if (quest != null)
            {
                flag = false;
                for (int j = 0; j < UnitySingleton<DataManager>.Instance.Quest_groupid_1.Count; j++)
                {
                    if (UnitySingleton<DataManager>.Instance.Quest_groupid_1[j] == quest.q_group_id)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    component.DestroyMe();
                }
            }
        }
        this.tabTrack.repositionNow = true;
    }

    /// <summary>
    /// Adds entries for quests the player can accept but has not accepted. Active and trade quests
    /// are left out, and each nonzero quest group is shown once through the shared Quest_groupid_1
    /// list.
    /// </summary>
    private void _showNoAcceptQuest()
    {
        // The limit is checked only on entry; once more than 3 such entries exist nothing is
        // added, but a single call can add any number.
        if (this.curNotGetCount > 3)
        {
            return;
        }
        // The level check and the daily counters below need the main player, so nothing is added
        // before it exists.
        if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() == null)
        {
            return;
        }
        for (int i = 0; i < UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count; i++)
        {
            int questID = UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].QuestID;
            int groupID = UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].groupID;
            EQuestType nQuestType = UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType;
            if (nQuestType != EQuestType.QUESTTYPE_ACTIVE && nQuestType != EQuestType.QUESTTYPE_TRADE)
            {
                if (!this.hasQuest(groupID, questID))
                {
                    if (!(this.GetTrack(questID, groupID) != null))
                    {
                        int q_group_id = UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.q_group_id;
                        bool flag = false;
                        // A grouped quest is shown under its group name; when the group is already
                        // in the list this quest is skipped, otherwise the group is recorded and
                        // the quest shown.
                        if (q_group_id != 0)
                        {
                            for (int j = 0; j < UnitySingleton<DataManager>.Instance.Quest_groupid_1.Count; j++)
                            {
                                if (q_group_id == UnitySingleton<DataManager>.Instance.Quest_groupid_1[j])
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (flag)
                            {
                                continue;
                            }
                            UnitySingleton<DataManager>.Instance.Quest_groupid_1.Add(q_group_id);
                        }
                        // Types not covered by the switch set this flag to false, so no entry is
                        // created for them and they are not counted.
                        bool flag2 = true;
                        string text = string.Empty;
                        EQuestType eQuestType = nQuestType;
                        switch (eQuestType)
                        {
                            case EQuestType.QUESTTYPE_NEW_COMMON:
                                text += UnitySingleton<DataManager>.Instance.GetString(700218);
                                break;
                            case EQuestType.QUESTTYPE_NEW_HIDE:
                                text += UnitySingleton<DataManager>.Instance.GetString(700222);
                                break;
                            case EQuestType.QUESTTYPE_COMMON:
                                text += UnitySingleton<DataManager>.Instance.GetString(700219);
                                break;
                            case EQuestType.QUESTTYPE_NEW_LOOP:
                                text += UnitySingleton<DataManager>.Instance.GetString(700221);
                                break;
                            case EQuestType.QUESTTYPE_CAMP:
                            case EQuestType.QUESTTYPE_CAMP_NOLOOP:
                                text += UnitySingleton<DataManager>.Instance.GetString(700222);
                                break;
                            case EQuestType.QUESTTYPE_TRADE:
                                text += UnitySingleton<DataManager>.Instance.GetString(700223);
                                break;
                            case EQuestType.QUESTTYPE_ACTIVE:
                                text += UnitySingleton<DataManager>.Instance.GetString(700224);
                                break;
                            case EQuestType.QUESTTYPE_NEW_LOOP2:
                                text += UnitySingleton<DataManager>.Instance.GetString(700220);
                                break;
                            default:
                                flag2 = false;
                                break;
                        }
                        if (flag2)
                        {
                            this.curNotGetCount++;
                            if (q_group_id != 0)
                            {
                                text += UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questinfo.q_group_name);
                            }
                            else
                            {
                                text += UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].questName;
                            }
                            eQuestType = nQuestType;
                            switch (eQuestType)
                            {
                                case EQuestType.QUESTTYPE_NEW_LOOP:
                                    // Appends the next daily run number out of 10: with
                                    // common_task_count_day at 2 the text gets "(3/10)".
                                    text = text + "(" + (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetIntData("common_task_count_day") + 1).ToString() + "/10)";
                                    break;
                                case EQuestType.QUESTTYPE_TRADE:
                                    text = text + "(" + (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetIntData("family_task_count_day") + 1).ToString() + "/10)";
                                    break;
                            }
                            // Normal quests the player is too low for get the required level in
                            // red NGUI colour markup, followed by the text with id 700225.
                            if (nQuestType == EQuestType.QUESTTYPE_NEW_COMMON || nQuestType == EQuestType.QUESTTYPE_COMMON)
                            {
                                if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().byLevel >= UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestLevel)
                                {
                                    text += "[-]\n";
                                }
                                else
                                {
                                    string prefix = text;
                                    text = prefix + "[-][ff0000](" + UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestLevel.ToString() + UnitySingleton<DataManager>.Instance.GetString(700225) + ")[-]\n";
                                }
                            }
                            else
                            {
                                text += "\n";
                            }
                            text += UnitySingleton<DataManager>.Instance.GetString(700226);
                            this.AddTrackItem(groupID, questID, text, nQuestType);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the team list from scratch in the layout that matches DataManager.bBigTeam and sets
    /// the tab label to match.
    /// </summary>
    private void ShowTeamOrTenTeam()
    {
        this.ClearTeam();
        if (UnitySingleton<DataManager>.Instance.bBigTeam)
        {
            this.ShowTeamTen();
        }
        else
        {
            this.showTeam();
        }
        string newValue = UnitySingleton<DataManager>.Instance.GetString(710095);
        if (UnitySingleton<DataManager>.Instance.bBigTeam)
        {
            newValue = UnitySingleton<DataManager>.Instance.GetString(720368);
        }
        this.label_teamOrTen.text = newValue;
    }

    /// <summary>
    /// Single-column layout, one row per member other than the main player. The leave-team button
    /// shows only when rows exist, and RoundObject only when none do.
    /// </summary>
    private void showTeam()
    {
        this.gridTeam.transform.localPosition = new Vector3(18f, 70f, 0f);
        this.gridTeam.cellWidth = 200f;
        this.gridTeam.cellHeight = 78f;
        this.gridTeam.maxPerLine = 1;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.teamMember.Count; i++)
        {
            if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID != UnitySingleton<DataManager>.Instance.teamMember[i].playerID)
            {
                this.addTeam(UnitySingleton<DataManager>.Instance.teamMember[i]);
            }
        }
        this.gridTeam.repositionNow = true;
        this.SetOutBtnPos();
        this.RoundObject.SetActive((this.gridTeam.transform.childCount <= 0));
    }

    /// <summary>
    /// Two-column compact layout; unlike showTeam it includes every member, the main player too.
    /// </summary>
    private void ShowTeamTen()
    {
        this.gridTeam.transform.localPosition = new Vector3(-71f, 85f, 0f);
        this.gridTeam.cellWidth = 135f;
        this.gridTeam.cellHeight = 42f;
        this.gridTeam.maxPerLine = 2;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.teamMember.Count; i++)
        {
            RelationBaseData teamdata = UnitySingleton<DataManager>.Instance.teamMember[i];
            this.AddTeamTen(teamdata, i);
        }
        this.gridTeam.repositionNow = true;
        this.RoundObject.SetActive(false);
    }

    /// <summary>
    /// Clones the large-team template, names it by its list position and indexes it by player id.
    /// Dictionary.Add throws for a player id already indexed, so callers check teamtenIndex first.
    /// </summary>
    private void AddTeamTen(RelationBaseData teamdata, int i)
    {
        ItemLeftTeamTen itemLeftTeamTen = UnityEngine.Object.Instantiate<ItemLeftTeamTen>(this.itemteamTenPrefab);
        itemLeftTeamTen.gameObject.SetActive(true);
        itemLeftTeamTen.transform.name = "itemten" + Helper.IntToString(i, 2);
        itemLeftTeamTen.transform.parent = this.gridTeam.transform;
        itemLeftTeamTen.transform.localPosition = Vector3.zero;
        itemLeftTeamTen.transform.localScale = Vector3.one;
        itemLeftTeamTen.SetData(teamdata);
        this.teamtenIndex.Add(teamdata.playerID, itemLeftTeamTen);
    }

    /// <summary>
    /// Shows the leave-team button exactly when gridTeam has at least one child.
    /// </summary>
    private void SetOutBtnPos()
    {
        if (this.gridTeam.transform.childCount > 0)
        {
            this.objOutTeam.SetActive(true);
        }
        else
        {
            this.objOutTeam.SetActive(false);
        }
    }

    /// <summary>
    /// Empties both team indexes and destroys the grid's children. Object.Destroy takes effect at
    /// the end of the frame, so until then those children still count in childCount.
    /// </summary>
    private void ClearTeam()
    {
        this.CloseSelect();
        this.teamIndex.Clear();
        this.teamtenIndex.Clear();
        for (int i = 0; i < this.gridTeam.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(this.gridTeam.transform.GetChild(i).gameObject);
        }
        this.objOutTeam.SetActive(false);
    }

    /// <summary>
    /// Hides the member action menu and forgets the chosen member; before init there is no menu to
    /// hide and nothing is changed.
    /// </summary>
    private void CloseSelect()
    {
        if (this.bInit)
        {
            this.objSelect.SetActive(false);
            this.curSelectName = string.Empty;
            this.curSelectMemberID = 0L;
        }
    }

    /// <summary>
    /// Adds a normal team row from the ItemTeam pool. Its name TeamM_ plus the player id is how
    /// OnUIEvent finds the member on click. A player already indexed is logged and skipped.
    /// </summary>
    public void addTeam(RelationBaseData teamdata)
    {
        if (this.showType == 0)
        {
            return;
        }
        if (this.teamIndex.ContainsKey(teamdata.playerID))
        {
            Helper.LogError("Team Reapet Add: " + teamdata.playerID);
            return;
        }
        GameObject gameObject = UnitySingleton<PoolManager>.Instance.GetPool("ItemTeam").GetObject();
        ItemLeftTeam component = gameObject.GetComponent<ItemLeftTeam>();
        component.transform.parent = this.gridTeam.transform;
        component.transform.localPosition = Vector3.zero;
        component.transform.localScale = Vector3.one;
        component.UpdateData(teamdata);
        component.name = "TeamM_" + teamdata.playerID.ToString();
        component.gameObject.SetActive(true);
        this.teamIndex[teamdata.playerID] = component;
        this.SetOutBtnPos();
    }

    /// <summary>
    /// Removes a member from whichever index holds it and relays out the grid right away. An open
    /// action menu for that member is closed first.
    /// </summary>
    public void DelTeamMember(long ID)
    {
        if (this.showType == 0)
        {
            return;
        }
        if (ID == this.curSelectMemberID)
        {
            this.CloseSelect();
        }
        if (this.teamIndex.ContainsKey(ID))
        {
            this.teamIndex[ID].DestroyMe();
            this.teamIndex.Remove(ID);
        }
        if (this.teamtenIndex.ContainsKey(ID))
        {
            this.teamtenIndex[ID].DestoryMe();
            this.teamtenIndex.Remove(ID);
        }
        this.gridTeam.Reposition();
        this.SetOutBtnPos();
    }

    /// <summary>
    /// Clears the shared bBigTeam flag in DataManager, so the next team display uses the normal
    /// layout, then empties the team list.
    /// </summary>
    public void TeamDestroy()
    {
        if (this.showType == 0)
        {
            return;
        }
        UnitySingleton<DataManager>.Instance.bBigTeam = false;
        string value = UnitySingleton<DataManager>.Instance.GetString(710095);
        this.label_teamOrTen.text = value;
        this.ClearTeam();
        this.RoundObject.SetActive((this.gridTeam.transform.childCount <= 0));
    }

    /// <summary>
    /// Brings shown members up to date and adds members that have none yet. Members no longer in
    /// teamMember are not removed here; DelTeamMember does that.
    /// </summary>
    public void updateTeamInfo()
    {
        if (this.showType == 0)
        {
            return;
        }
        string value = UnitySingleton<DataManager>.Instance.GetString(710095);
        if (UnitySingleton<DataManager>.Instance.bBigTeam)
        {
            value = UnitySingleton<DataManager>.Instance.GetString(720368);
        }
        this.label_teamOrTen.text = value;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.teamMember.Count; i++)
        {
            long playerID = UnitySingleton<DataManager>.Instance.teamMember[i].playerID;
            // The layout follows bBigTeam as it is now, so only the index of that layout is
            // consulted for each member.
            if (UnitySingleton<DataManager>.Instance.bBigTeam)
            {
                if (this.teamtenIndex.ContainsKey(playerID))
                {
                    this.teamtenIndex[playerID].SetData(UnitySingleton<DataManager>.Instance.teamMember[i]);
                }
                else
                {
                    this.AddTeamTen(UnitySingleton<DataManager>.Instance.teamMember[i], i);
                }
            }
            else if (this.teamIndex.ContainsKey(playerID))
            {
                this.teamIndex[playerID].UpdateData(UnitySingleton<DataManager>.Instance.teamMember[i]);
            }
            else if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ID != UnitySingleton<DataManager>.Instance.teamMember[i].playerID)
            {
                this.addTeam(UnitySingleton<DataManager>.Instance.teamMember[i]);
                this.SetOutBtnPos();
            }
        }
        this.gridTeam.repositionNow = true;
        this.RoundObject.SetActive((this.gridTeam.transform.childCount <= 0));
    }

    /// <summary>
    /// Slides the panel to the left and the toggle button with it, restarting both tweens from
    /// their fixed start points, and turns the button's arrow sprite by 180 degrees.
    /// </summary>
    private void moveGoIn()
    {
        this.tweenBtnPos.from = new Vector3(211f, 121f, 0f);
        this.tweenBtnPos.to = new Vector3(40f, 121f, 0f);
        this.tweenUIPos.from = new Vector3(12f, 0f, 0f);
        this.tweenUIPos.to = new Vector3(-320f, 0f, 0f);
        this.tweenUIPos.ResetToBeginning();
        this.tweenBtnPos.ResetToBeginning();
        this.tweenBtnPos.enabled = true;
        this.tweenUIPos.enabled = true;
        this.sprPos.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
        this.bInLeft = true;
        this.bInLeftMove = false;
    }

    /// <summary>
    /// Slides panel and button back to their shown positions, starting from where they are now, so
    /// a reverse during a running slide does not jump.
    /// </summary>
    private void moveGoOut()
    {
        this.bInLeftMove = true;
        this.tweenBtnPos.from = this.tweenBtnPos.transform.localPosition;
        this.tweenBtnPos.to = new Vector3(211f, 121f, 0f);
        this.tweenUIPos.from = this.tweenUIPos.transform.localPosition;
        this.tweenUIPos.to = new Vector3(12f, 0f, 0f);
        this.tweenUIPos.ResetToBeginning();
        this.tweenBtnPos.ResetToBeginning();
        this.tweenBtnPos.enabled = true;
        this.tweenUIPos.enabled = true;
        this.sprPos.transform.localRotation = Quaternion.identity;
        this.bInLeftMove = false;
        this.bInLeft = false;
    }

    /// <summary>
    /// Toggles the slide on a Btn_Scale click. InitCompnent2 runs first so the tween references
    /// exist even when Show has not run.
    /// </summary>
    private void moveUI()
    {
        if (this.bInLeftMove)
        {
            return;
        }
        this.InitCompnent2();
        if (this.bInLeft)
        {
            this.moveGoOut();
        }
        else
        {
            this.moveGoIn();
        }
    }

    /// <summary>
    /// Slides the panel back out when the window is shown and, if the team tab is open, switches
    /// back to the quest tab and rebuilds the quest list.
    /// </summary>
    public void SetQuestTrackOut()
    {
        if (this.showWindow)
        {
            this.moveGoOut();
        }
        if (this.showType == 1)
        {
            this.showType = 0;
            this.checkQuest.value = true;
            this.objOutTeam.SetActive(false);
            this.tabTrack.gameObject.SetActive(true);
            this.teamtenPanel.gameObject.SetActive(false);
            this._showQuest();
        }
    }

    /// <summary>
    /// Shows the leave-team button whenever DataManager lists any team member.
    /// </summary>
    private void TeamOutMove()
    {
        if (UnitySingleton<DataManager>.Instance.teamMember.Count > 0)
        {
            this.objOutTeam.SetActive(true);
        }
        else
        {
            this.objOutTeam.SetActive(false);
        }
    }

    /// <summary>
    /// Resets the scroll spring to its first position and plays the panel slide once over 0.3
    /// seconds from frompos to topos.
    /// </summary>
    private void PanelMove()
    {
        this.panelspring.target = this.stratpos;
        this.PanelPosition.from = this.frompos;
        this.PanelPosition.to = this.topos;
        this.PanelPosition.duration = 0.3f;
        this.PanelPosition.style = UITweener.Style.Once;
        this.PanelPosition.ResetToBeginning();
        this.PanelPosition.enabled = true;
    }

    /// <summary>
    /// Does nothing in the public arena scene. Otherwise it re-runs InitCompnent, which hides the
    /// lists and empties all indexes, then opens the quest tab and rebuilds the quest list.
    /// </summary>
    public override void Show()
    {
        if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_ARENAPUBLIC)
        {
            return;
        }
        base.Show();
        this.InitCompnent();
        this.tabTrack.gameObject.SetActive(true);
        this.teamtenPanel.gameObject.SetActive(false);
        this.showType = 0;
        this.curSelectMemberID = 0L;
        this.curSelectQuestGroup = 0;
        this.curNotGetCount = 0;
        this.showQuest();
        this.checkQuest.value = true;
        this.objOutTeam.SetActive(false);
    }

    public override void Hide()
    {
        this.CloseSelect();
        base.Hide();
    }

    /// <summary>
    /// The lookups run once, guarded by bInit; the lines after the block run on every call, hiding
    /// both lists and the demon button and emptying the indexes. Callers that want a list visible
    /// activate it afterwards, as Show does.
    /// </summary>
    private void InitCompnent()
    {
        if (!this.bInit)
        {
            this.bInit = true;
            this.tweenUIPos = base.transform.FindChild("UIS").GetComponent<TweenPosition>();
            this.tweenBtnPos = base.transform.FindChild("Btn_Scale").GetComponent<TweenPosition>();
            this.sprPos = this.tweenBtnPos.transform.FindChild("Frame_Check").GetComponent<UISprite>();
            this.label_teamOrTen = base.transform.FindChild("UIS/btn_Check/Btn_Team/Label_Team").GetComponent<UILabel>();
            this.trackIndex = new Dictionary<int, Dictionary<int, Item_QuestTrack>>();
            // The template item gets an Item_QuestTrack pool of 4 and is then hidden; entries are
            // still made by cloning QuestTrackItem, which is this same object.
            GameObject gameObject = base.transform.FindChild("UIS/Item_QuestTrack").gameObject;
            UnitySingleton<PoolManager>.Instance.CreatePool("Item_QuestTrack", gameObject, 4, false);
            gameObject.SetActive(false);
            this.objSelect = base.transform.FindChild("CheckObj").gameObject;
            this.TeamLeaderBtn = this.objSelect.transform.FindChild("TeamLeaderBtn").gameObject;
            this.Bg = this.objSelect.transform.FindChild("Btn_CancleSelect").gameObject;
            this.PanelPosition = base.transform.FindChild("UIS/Panel").GetComponent<TweenPosition>();
            // A SpringPanel is added to the scroll panel here, and its starting target is kept in
            // stratpos for PanelMove.
            this.panelspring = this.PanelPosition.gameObject.AddComponent<SpringPanel>();
            this.panelspring.target = this.PanelPosition.transform.localPosition;
            this.stratpos = this.panelspring.target;
            this.objOutTeam = base.transform.FindChild("UIS/ObjOutTeam").gameObject;
            this.tabTrack = base.transform.Find("UIS/Panel/Grid").GetComponent<UIGrid>();
            this.teamtenPanel = base.transform.FindChild("UIS/TeamPanel").GetComponent<UIPanel>();
            this.itemteamTenPrefab = base.transform.FindChild("UIS/ItemTeamTen").GetComponent<ItemLeftTeamTen>();
            this.gridTeam = base.transform.Find("UIS/TeamPanel/Grid_Team").GetComponent<UIGrid>();
            GameObject gameObject2 = base.transform.FindChild("UIS/ItemTeam").gameObject;
            gameObject2.SetActive(false);
            UnitySingleton<PoolManager>.Instance.CreatePool("ItemTeam", gameObject2, 2, false);
            this.teamIndex = new Dictionary<long, ItemLeftTeam>();
            this.teamtenIndex = new Dictionary<long, ItemLeftTeamTen>();
            this.btnTask = base.transform.FindChild("UIS/btn_Check/Btn_Task").gameObject;
            this.btnDemon = base.transform.FindChild("UIS/btn_Check/BtnDemon").gameObject;
            this.chkDemon = this.btnDemon.GetComponent<UIToggle>();
            this.QuestTrackItem = base.transform.FindChild("UIS/Item_QuestTrack").gameObject;
            this.RoundObject = base.transform.FindChild("UIS/btn_Round").gameObject;
        }
        this.tabTrack.gameObject.SetActive(false);
        this.teamtenPanel.gameObject.SetActive(false);
        this.btnDemon.SetActive(false);
        this.trackIndex.Clear();
        this.teamIndex.Clear();
        this.teamtenIndex.Clear();
        this.checkQuest = base.transform.FindChild("UIS/btn_Check/Btn_Task").GetComponent<UIToggle>();
    }

    /// <summary>
    /// Lookup-only start used by moveUI. It also sets bInit, so after it runs InitCompnent skips
    /// its lookup block; teamtenPanel, teamtenIndex, itemteamTenPrefab and label_teamOrTen are
    /// assigned only in InitCompnent.
    /// </summary>
    private void InitCompnent2()
    {
        if (!this.bInit)
        {
            this.bInit = true;
            this.tweenUIPos = base.transform.FindChild("UIS").GetComponent<TweenPosition>();
            this.tweenBtnPos = base.transform.FindChild("Btn_Scale").GetComponent<TweenPosition>();
            this.sprPos = this.tweenBtnPos.transform.FindChild("Frame_Check").GetComponent<UISprite>();
            this.trackIndex = new Dictionary<int, Dictionary<int, Item_QuestTrack>>();
            GameObject gameObject = base.transform.FindChild("UIS/Item_QuestTrack").gameObject;
            UnitySingleton<PoolManager>.Instance.CreatePool("Item_QuestTrack", gameObject, 4, false);
            gameObject.SetActive(false);
            this.objSelect = base.transform.FindChild("CheckObj").gameObject;
            this.TeamLeaderBtn = this.objSelect.transform.FindChild("TeamLeaderBtn").gameObject;
            this.Bg = this.objSelect.transform.FindChild("Btn_CancleSelect").gameObject;
            this.PanelPosition = base.transform.FindChild("UIS/Panel").GetComponent<TweenPosition>();
            this.panelspring = this.PanelPosition.gameObject.AddComponent<SpringPanel>();
            this.panelspring.target = this.PanelPosition.transform.localPosition;
            this.stratpos = this.panelspring.target;
            this.objOutTeam = base.transform.FindChild("UIS/ObjOutTeam").gameObject;
            this.tabTrack = base.transform.Find("UIS/Panel/Grid").GetComponent<UIGrid>();
            this.gridTeam = base.transform.Find("UIS/TeamPanel/Grid_Team").GetComponent<UIGrid>();
            GameObject gameObject2 = base.transform.FindChild("UIS/ItemTeam").gameObject;
            gameObject2.SetActive(false);
            UnitySingleton<PoolManager>.Instance.CreatePool("ItemTeam", gameObject2, 2, false);
            this.teamIndex = new Dictionary<long, ItemLeftTeam>();
            this.btnTask = base.transform.FindChild("UIS/btn_Check/Btn_Task").gameObject;
            this.btnDemon = base.transform.FindChild("UIS/btn_Check/BtnDemon").gameObject;
            this.chkDemon = this.btnDemon.GetComponent<UIToggle>();
            this.QuestTrackItem = base.transform.FindChild("UIS/Item_QuestTrack").gameObject;
            this.RoundObject = base.transform.FindChild("UIS/btn_Round").gameObject;
        }
    }

    /// <summary>
    /// Shows either the quest list with its task button, or the demon button with its toggle set.
    /// </summary>
    public void ShowDemon(bool bShow)
    {
        this.tabTrack.gameObject.SetActive(!bShow);
        this.btnTask.SetActive(!bShow);
        this.btnDemon.SetActive(bShow);
        this.chkDemon.value = bShow;
    }

    /// <summary>
    /// Handles clicks by object name: quest entries, team rows, then the fixed buttons in
    /// QuestTrackIndex. A quest or team name also goes through the button lookup, where it matches
    /// no key.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (name.StartsWith("QuestTrackItem_"))
        {
            if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_MINING)
            {
                UnitySingleton<UIManager>.Instance.CreateTip(true, 700268);
            }
            // Parts follow SetQuestTrackName: part 2 is the group, part 3 the quest id, part 4 the
            // numeric type. For a name ending _14_5_1203_2 this gives group 5, quest 1203 and type
            // 2.
            string[] array = name.Split(new char[]{'_'});
            int num = int.Parse(array[3]);
            int num2 = int.Parse(array[2]);
            int num3 = int.Parse(array[4]);
            Quest questByID = UnitySingleton<QuestManager>.Instance.GetQuestByID(num, num2);
            // The clicked entry becomes the selection and is checked. A different earlier
            // selection is unchecked first, and a repeat click just checks it again.
            if (this.CurSelectQuestID == 0 && this.curSelectQuestGroup == 0)
            {
                this.CurSelectQuestID = num;
                this.curSelectQuestGroup = num2;
                this.GetTrack(this.CurSelectQuestID, this.curSelectQuestGroup).SetCheck(true);
            }
            else
            {
                if (this.CurSelectQuestID != num || this.curSelectQuestGroup != num2)
                {
                    this.CancelSelect();
                    this.CurSelectQuestID = num;
                    this.curSelectQuestGroup = num2;
                }
                this.GetTrack(this.CurSelectQuestID, this.curSelectQuestGroup).SetCheck(true);
            }
            if (questByID != null)
            {
                // A quest in progress with a zone opens the zone view only in the normal scene; in
                // other scenes a tip is shown and handling continues.
                if (questByID.ZoneId != 0 && questByID.mQuestState == EQuestState.QUEST_STATE_DOING && UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_NORMAL)
                {
                    UnitySingleton<UIManager>.Instance.ShowZoneByQuest();
                    UnitySingleton<UIManager>.Instance.CheckZone(questByID.ZoneId);
                    return;
                }
                if (questByID.ZoneId != 0 && questByID.mQuestState == EQuestState.QUEST_STATE_DOING && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_NORMAL)
                {
                    UnitySingleton<UIManager>.Instance.CreateTip(true, 700268);
                }
                // When QuestManager.UIQuest returns true it has handled the click and nothing else
                // runs.
                if (UnitySingleton<QuestManager>.Instance.UIQuest(questByID))
                {
                    return;
                }
                // getKeyQuestString must run before FindRole, because it sets the targetNum passed
                // there.
                string keyQuestString = this.getKeyQuestString(questByID);
                MonsterBase monster = UnitySingleton<DataManager>.Instance.GetMonster(questByID.m_endNpc);
                string text = string.Empty;
                if (monster != null)
                {
                    text = monster.Name;
                }
                this.CheckDealWith(questByID);
                // Camp quests start the walk to the target only in the world tree scene; every
                // other type always does.
                if (questByID.m_nQuestType != EQuestType.QUESTTYPE_CAMP || UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_WORLDTREE)
                {
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(keyQuestString, text, this.targetNum, questByID.GroupID, questByID.m_nQuestID);
                }
            }
            else
            {
                // Not-accepted entries have no Quest object; they walk to the NPC that gives the
                // quest. Entries whose type part is 8 do so only in the world tree scene.
                if (num3 == 8 && UnitySingleton<SceneManager>.Instance.CurSceneType != SCENETYPE.ROOM_USAGE_WORLDTREE)
                {
                    return;
                }
                string text2 = UnitySingleton<QuestManager>.Instance.FindQuestNpcGet(num, num2);
                if (!string.IsNullOrEmpty(text2))
                {
                    UnitySingleton<PlayerManager>.Instance.GetMainPlayer().FindRole(text2);
                }
            }
        }
        if (name.StartsWith("TeamM_"))
        {
            // The part after "TeamM_" is the player id. teamIndex must hold it, since only rows
            // made by addTeam carry this name.
            string[] array2 = name.Split(new char[]{'_'});
            this.curSelectMemberID = long.Parse(array2[1]);
            this.curSelectName = this.teamIndex[this.curSelectMemberID].getName();
            this.objSelect.gameObject.SetActive(true);
            // The leader-only button is shown only when the main user is the team leader.
            if (UnitySingleton<DataManager>.Instance.teamLeaderID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            {
                this.TeamLeaderBtn.SetActive(true);
            }
            else
            {
                this.TeamLeaderBtn.SetActive(false);
            }
        }
        string text3 = name;
        if (text3 != null)
        {
            // Lazily built static map from button name to action, shared by every instance. Keys
            // match object names exactly, spacing included, and both close buttons map to 9.
            if (QuestTrackIndex == null)
            {
                QuestTrackIndex = new Dictionary<string, int>(14)
                {
                    {
                        "Btn_Task",
                        0
                    },
                    {
                        "Btn_Team",
                        1
                    },
                    {
                        "BtnDemon",
                        2
                    },
                    {
                        "Btm_OutTeam",
                        3
                    },
                    {
                        "Btn_Scale",
                        4
                    },
                    {
                        "Btn_AddFriend",
                        5
                    },
                    {
                        "Btn_InviteTrade",
                        6
                    },
                    {
                        "Btn_Look",
                        7
                    },
                    {
                        "Btn_whisper",
                        8
                    },
                    {
                        "Btn_CloseSelect",
                        9
                    },
                    {
                        "Btn_CancleSelect",
                        9
                    },
                    {
                        "Btn_  ChangeLeader",
                        10
                    },
                    {
                        "Btn_  DeleteMenber",
                        11
                    },
                    {
                        "btn_Round",
                        12
                    }
                };
            }
            int num4;
            if (QuestTrackIndex.TryGetValue(text3, out num4))
            {
                switch (num4)
                {
                    // Quest tab: RoundObject is hidden even when the tab is already open;
                    // otherwise the list is rebuilt and the panel slides in.
                    case 0:
                        this.RoundObject.SetActive(false);
                        if (this.showType == 0)
                        {
                            return;
                        }
                        this.showType = 0;
                        this.objOutTeam.SetActive(false);
                        this.tabTrack.gameObject.SetActive(true);
                        this.teamtenPanel.gameObject.SetActive(false);
                        this._showQuest();
                        this.PanelMove();
                        return;
                    // Team tab: hides the quest list, rebuilds the team list in its current layout
                    // and slides the panel in.
                    case 1:
                        if (this.showType == 1)
                        {
                            return;
                        }
                        this.showType = 1;
                        if (this.tabTrack != null)
                        {
                            this.tabTrack.gameObject.SetActive(false);
                        }
                        this.teamtenPanel.gameObject.SetActive(true);
                        this.ShowTeamOrTenTeam();
                        this.PanelMove();
                        this.TeamOutMove();
                        return;
                    // Demon tab: hides both lists and the leave-team button.
                    case 2:
                        if (this.showType == 2)
                        {
                            return;
                        }
                        this.showType = 2;
                        this.objOutTeam.SetActive(false);
                        this.teamtenPanel.gameObject.SetActive(false);
                        this.tabTrack.gameObject.SetActive(false);
                        return;
                    case 3:
                        // Sends a team change request with code 1 for the selected member id.
                        UnitySingleton<NetManager>.Instance.SendTeamChangeInfo(1, this.curSelectMemberID);
                        return;
                    case 4:
                        this.moveUI();
                        return;
                    case 5:
                        // Sends a friend request unless the name is already a friend, in which
                        // case a tip is shown. The menu closes either way.
                        if (!this.curSelectName.Equals(string.Empty))
                        {
                            if (UnitySingleton<DataManager>.Instance.GetFriend(this.curSelectName) == null)
                            {
                                UnitySingleton<NetManager>.Instance.AddRelation(this.curSelectName, E_NRELATION_TYPE.NRELATION_FRIEND);
                            }
                            else
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700160));
                            }
                        }
                        this.CloseSelect();
                        return;
                    case 6:
                        if (!this.curSelectName.Equals(string.Empty))
                        {
                            // Shows a tip when the player has no family or their family job is
                            // neither 1 nor 2; no request is sent from here.
                            if (UnitySingleton<DataManager>.Instance.MyTradeInfo.unFamilyID == 0L || (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob != 2 && UnitySingleton<PlayerManager>.Instance.GetMainPlayer().myTrade.szFamilyJob != 1))
                            {
                                UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700217));
                            }
                            this.CloseSelect();
                            return;
                        }
                        return;
                    case 7:
                        if (this.curSelectMemberID != 0L)
                        {
                            UnitySingleton<NetManager>.Instance.CheckRoleInfo(this.curSelectMemberID, 1);
                        }
                        this.CloseSelect();
                        return;
                    case 8:
                        if (!string.IsNullOrEmpty(this.curSelectName))
                        {
                            UnitySingleton<UIManager>.Instance.ShowPrivateChat(this.curSelectName);
                        }
                        this.CloseSelect();
                        return;
                    case 9:
                        this.CloseSelect();
                        return;
                    case 10:
                        // Codes 3 and 2 are sent for the selected member by the two leader
                        // buttons; the menu closes afterwards.
                        UnitySingleton<NetManager>.Instance.SendTeamChangeInfo(3, this.curSelectMemberID);
                        this.CloseSelect();
                        return;
                    case 11:
                        UnitySingleton<NetManager>.Instance.SendTeamChangeInfo(2, this.curSelectMemberID);
                        this.CloseSelect();
                        return;
                    // Only this case leaves the switch, so only btn_Round reaches the request sent
                    // after it.
                    case 12:
                        break;
                    default:
                        return;
                }
                UnitySingleton<NetManager>.Instance.SendRoundPlayerTeamInfo();
            }
        }
    }

    /// <summary>
    /// Built on first use by OnUIEvent; static, so one map serves every UIQuestTrack.
    /// </summary>
    private static Dictionary<string, int> QuestTrackIndex;

    /// <summary>
    /// On OK the index is used as the relation type for a request about the remembered name, which
    /// is then cleared; other buttons do nothing.
    /// </summary>
    public override void OnMessageBox(int index, EBtnType btnType)
    {
        EBtnType eBtnType = btnType;
        switch (eBtnType)
        {
            case EBtnType.OK:
                UnitySingleton<NetManager>.Instance.AddRelation(this.curSelectName, (E_NRELATION_TYPE)index);
                this.curSelectName = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Opens the menu a quest needs. In-progress level-up, inlay, refine and compose tasks open
    /// their screens while function 2 is usable. Ready-to-hand-in active quests open the active
    /// panel, and trade quests open the trade menu with auto trade tasks on while function 11 is
    /// usable.
    /// </summary>
    private void CheckDealWith(Quest que)
    {
        if (que.mQuestState == EQuestState.QUEST_STATE_DOING)
        {
            if (que.m_ntaskType == ETaskType.Quest_LevelUpObject && UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
            {
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UIGRADE);
                return;
            }
            if (que.m_ntaskType == ETaskType.Quest_Inlay && UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIINLAY);
                return;
            }
            if (que.m_ntaskType == ETaskType.Quest_Refine && UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UIREFINE);
                return;
            }
            if (que.m_ntaskType == ETaskType.Quest_Compose && UnitySingleton<DataManager>.Instance.FunctionCanUse(2))
            {
                UnitySingleton<UIManager>.Instance.ShowByType(MainMenuType.UICOMPOSE);
                return;
            }
        }
        else if (que.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
        {
            if (que.m_nQuestType == EQuestType.QUESTTYPE_ACTIVE)
            {
                UnitySingleton<UIManager>.Instance.ShowActivePanel();
                UnitySingleton<UIManager>.Instance.ShowActiveQuest();
            }
            if (que.m_nQuestType == EQuestType.QUESTTYPE_TRADE && UnitySingleton<DataManager>.Instance.FunctionCanUse(11))
            {
                UnitySingleton<UIManager>.Instance.OpenMenUI(MainMenuType.UITRADE);
                UnitySingleton<UIManager>.Instance.isAutoTradeTasks = true;
            }
        }
    }
}
