/*
 * Applies server messages about map changes, movement, map lines, and the backpack, storage and
 * equipment state to the client, and builds the matching outgoing requests. Each handler
 * deserializes the protobuf body of a CmdInfo and writes the result into shared singletons:
 * SceneManager, PlayerManager, MonsterManager, DataManager and UIManager. Each request creates a
 * message, serializes it with its own msgID and sends it through GetGameNet().
 * OnPackegAndStoreData sends bag-related sub-commands to their handlers by cmd.Param. Map lines
 * follow a fixed sequence: SendReqMapLinesMessage leads to OnResMapLinesMessage, and
 * SendReqChangeLineMessage opens a wait indicator that OnChangeMap or OnResChangeLineErrorMessage
 * later closes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using com.game.proto;
using UnityEngine;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
	/// <summary>
	/// Handles a map change in one of two ways: it rebuilds the current map in place when the
	/// server names the same map, or it records the new map and loads its scene.
	/// </summary>
	public void OnChangeMap(CmdInfo cmd)
	{
		ResChangeMapMessage resChangeMapMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResChangeMapMessage>(cmd.body);
		// In the city-war scene type, the main player's name colour is reset before the change is
		// applied, using an empty string and style 11.
		if (UnitySingleton<SceneManager>.Instance.CurSceneType == SCENETYPE.ROOM_USAGE_CityWAR)
		{
			Player mainPlayer = UnitySingleton<PlayerManager>.Instance.GetMainPlayer();
			if (mainPlayer != null)
			{
				mainPlayer.UpdateNameColor(string.Empty, 11);
			}
		}
		// Both the model id (CurMapID, widened through ulong to long) and the instance id must
		// match. For example, with CurMapID 5 and MapOnlyId 900, a message with mapModelId 5 and
		// mapId 900 takes the in-place path, while mapId 901 loads the scene again.
		if ((long)((ulong)UnitySingleton<SceneManager>.Instance.CurMapID) == resChangeMapMessage.mapModelId && UnitySingleton<SceneManager>.Instance.MapOnlyId == resChangeMapMessage.mapId)
		{
			// The main player is moved to the new coordinates first. Then tracked players,
			// monsters, roles, dropped goods, effects and sounds are cleared before the enter-map
			// request is sent again.
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetCurPos((float)resChangeMapMessage.x, 0f, (float)resChangeMapMessage.z);
			UnitySingleton<PlayerManager>.Instance.RemoveAll();
			UnitySingleton<MonsterManager>.Instance.RemoveAll();
			MySingleton<RoleManager>.Instance.RemoveAll();
			UnitySingleton<GoodsManager>.Instance.ClearAllDropGoods();
			UnitySingleton<EffectManager>.Instance.RemoveAll();
			UnitySingleton<SoundManager>.Instance.ClearAllSound();
			this.OnEnterMap();
			// Closes the wait indicator that SendReqChangeLineMessage opens with a 5 argument.
			UnitySingleton<UIManager>.Instance.ShowServerWait(false);
			// A tip built from string 720050, formatted with the new line number, appears only
			// when the stored line differs. This branch does not write MapLine.
			if (UnitySingleton<SceneManager>.Instance.MapLine != resChangeMapMessage.line)
			{
				string text = UnitySingleton<DataManager>.Instance.GetString(720050);
				text = string.Format(text, resChangeMapMessage.line);
				UnitySingleton<UIManager>.Instance.ShowTip(0, text);
			}
		}
		else
		{
			// MapOnlyId and MapLine are stored before LoadScene, so the next OnChangeMap compares
			// against the new map.
			MapInfoEnter mapInfoEnter = default(MapInfoEnter);
			mapInfoEnter.MapID = resChangeMapMessage.mapId;
			mapInfoEnter.MapModelID = resChangeMapMessage.mapModelId;
			mapInfoEnter.X = resChangeMapMessage.x;
			mapInfoEnter.Z = resChangeMapMessage.z;
			UnitySingleton<SceneManager>.Instance.MapOnlyId = resChangeMapMessage.mapId;
			UnitySingleton<SceneManager>.Instance.MapLine = resChangeMapMessage.line;
			UnitySingleton<SceneManager>.Instance.LoadScene(mapInfoEnter);
		}
		// Runs on both paths, so the UI line display follows every change-map message.
		UnitySingleton<UIManager>.Instance.SetCurLine(resChangeMapMessage.line);
	}

	/// <summary>
	/// Sends the current screen width and height with the enter-map request. OnChangeMap calls this
	/// after it clears the scene on the in-place path.
	/// </summary>
	public void OnEnterMap()
	{
		ReqEnterMapMessage reqEnterMapMessage = new ReqEnterMapMessage();
		reqEnterMapMessage.width = Screen.width;
		reqEnterMapMessage.height = Screen.height;
		this.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqEnterMapMessage>(reqEnterMapMessage, (int)reqEnterMapMessage.msgID));
		Helper.LogError("Enter Map");
	}

	/// <summary>
	/// Replays a server move step for one player (targetType 1) or one monster (targetType 2). Any
	/// other target type, or an id that is not found, is ignored.
	/// </summary>
	public void OnOtherMoveStep(CmdInfo cmd)
	{
		ResTouchMoveMessage resTouchMoveMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResTouchMoveMessage>(cmd.body);
		if (resTouchMoveMessage.targetType == 1)
		{
			Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resTouchMoveMessage.targetID);
			// Echoes of the main player's own moves are skipped, except when onFear is set; in
			// that case the server moves the main player too.
			if (player != null && (player.ID != UnitySingleton<PlayerManager>.Instance.GetMainUserID() || resTouchMoveMessage.onFear))
			{
				// GetRealVec turns the server's x/z grid values into a scene position, both for
				// the destination and for the start.
				Vector3 end = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(resTouchMoveMessage.destX, resTouchMoveMessage.destZ);
				Vector3 start = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(resTouchMoveMessage.startX, resTouchMoveMessage.startZ);
				player.AutotoMoveByMsg(start, end);
			}
		}
		else if (resTouchMoveMessage.targetType == 2)
		{
			Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(resTouchMoveMessage.targetID);
			if (monster != null)
			{
				Vector3 end2 = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(resTouchMoveMessage.destX, resTouchMoveMessage.destZ);
				Vector3 start2 = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(resTouchMoveMessage.startX, resTouchMoveMessage.startZ);
				monster.AutotoMoveByMsg(start2, end2);
			}
		}
	}

	/// <summary>
	/// Moves a monster along a path. The first destX/destZ pair is the start point and the
	/// remaining pairs are waypoints.
	/// </summary>
	private void OnMonsterMove(CmdInfo cmd)
	{
		ResMonsterMoveMessage resMonsterMoveMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResMonsterMoveMessage>(cmd.body);
		Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(resMonsterMoveMessage.targetID);
		if (monster != null && resMonsterMoveMessage.destX.Count > 0 && resMonsterMoveMessage.destZ.Count > 0)
		{
			// There is one waypoint slot for every entry after the first. For example, 4 destX
			// values give a start from index 0 and an array of 3 waypoints from indices 1 to 3.
			// The waypoints keep the raw x/z values with y left at 0, and only the start goes
			// through GetRealVec.
			Vector3[] array = new Vector3[resMonsterMoveMessage.destX.Count - 1];
			Vector3 start = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(resMonsterMoveMessage.destX[0], resMonsterMoveMessage.destZ[0]);
			for (int i = 1; i < resMonsterMoveMessage.destX.Count; i++)
			{
				array[i - 1].x = resMonsterMoveMessage.destX[i];
				array[i - 1].z = resMonsterMoveMessage.destZ[i];
			}
			// With a single point the array is empty and no movement starts, but the rotation flag
			// below is still applied.
			if (array.Length > 0)
			{
				monster.MoveByMsg(start, array);
			}
			monster.SetBRoation(resMonsterMoveMessage.changeDir);
		}
	}

	/// <summary>
	/// Turns only players, not monsters, to the new direction over costTime. An unknown id is
	/// logged.
	/// </summary>
	private void OnChangeDirMessage(CmdInfo cmd)
	{
		ResChangeDirMessage resChangeDirMessage = ProtobufSerializer.GetInstance().protobufDeserToObject<ResChangeDirMessage>(cmd.body);
		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resChangeDirMessage.targetID);
		if (player != null)
		{
			player.SetRoleDir(resChangeDirMessage.dir, resChangeDirMessage.costTime);
		}
		else
		{
			Helper.LogError("无法获取role");
		}
	}

	/// <summary>
	/// Has no fields; the message id alone makes up the request.
	/// </summary>
	public void SendReqBlockCheckMessage()
	{
		ReqBlockCheckMessage reqBlockCheckMessage = new ReqBlockCheckMessage();
		this.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBlockCheckMessage>(reqBlockCheckMessage, (int)reqBlockCheckMessage.msgID));
	}

	/// <summary>
	/// Asks for the list of map lines. The reply arrives in OnResMapLinesMessage.
	/// </summary>
	public void SendReqMapLinesMessage()
	{
		ReqMapLinesMessage reqMapLinesMessage = new ReqMapLinesMessage();
		this.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqMapLinesMessage>(reqMapLinesMessage, (int)reqMapLinesMessage.msgID));
	}

	/// <summary>
	/// Replaces DataManager.lineInfoList with the server's list, then opens the change-line UI,
	/// which presumably reads that list.
	/// </summary>
	private void OnResMapLinesMessage(CmdInfo cmd)
	{
		ResMapLinesMessage resMapLinesMessage = ProtobufSerializer.GetInstance().protobufDeserToObject<ResMapLinesMessage>(cmd.body);
		UnitySingleton<DataManager>.Instance.lineInfoList = resMapLinesMessage.lines;
		UnitySingleton<UIManager>.Instance.ShowChangeLine();
	}

	/// <summary>
	/// Asks to move to another line and shows the server wait indicator with argument 5. Success
	/// leads to OnChangeMap and failure to OnResChangeLineErrorMessage; both close the indicator.
	/// </summary>
	public void SendReqChangeLineMessage(int changeLineID)
	{
		ReqChangeLineMessage reqChangeLineMessage = new ReqChangeLineMessage();
		reqChangeLineMessage.changeToLine = changeLineID;
		Helper.LogError("请求换线:" + reqChangeLineMessage.changeToLine);
		this.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqChangeLineMessage>(reqChangeLineMessage, (int)reqChangeLineMessage.msgID));
		UnitySingleton<UIManager>.Instance.ShowServerWait(true, 5);
	}

	private void OnResChangeLineErrorMessage(CmdInfo cmd)
	{
		ResChangeLineErrorMessage resChangeLineErrorMessage = ProtobufSerializer.GetInstance().protobufDeserToObject<ResChangeLineErrorMessage>(cmd.body);
		UnitySingleton<UIManager>.Instance.ShowServerWait(false);
		// The error text id is 720044 plus errno. For example, errno 2 shows string 720046.
		UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(720044 + resChangeLineErrorMessage.errno));
	}

	/// <summary>
	/// Sends each bag and store sub-command to its handler by cmd.Param. Params 107, 116, 125 and
	/// 129, and any value outside 101–131, have no case and are dropped without notice.
	/// </summary>
	public void OnPackegAndStoreData(CmdInfo cmd)
	{
		switch (cmd.Param)
		{
		case 101:
			this.GetPackegGoods(cmd);
			break;
		case 102:
			this.OnAddPackegGoods(cmd);
			break;
		case 103:
			this.OnPlayerUseGoods(cmd);
			break;
		case 104:
			this.OnPlayerEquip(cmd);
			break;
		case 105:
			this.OnDeletePackageGoods(cmd);
			break;
		case 106:
			this.OnPackageNumChange(cmd);
			break;
		case 108:
			this.OnUnlockBox(cmd);
			break;
		case 109:
			this.OnUnlockBoxSucess(cmd);
			break;
		case 110:
			this.OnChangeEquipment(cmd);
			break;
		case 111:
			this.CheckRoleReturnInfo(cmd);
			break;
		case 112:
			this.OnMsgChangeState(cmd);
			break;
		case 113:
			this.OnDiyer(cmd);
			break;
		case 114:
			this.OnChangeMainModel(cmd);
			break;
		case 115:
			this.OnMsgMonsterChangeState(cmd);
			break;
		case 117:
			this.OnResBuyPowerMessage(cmd);
			break;
		case 118:
			this.OnResCanBuyPowerNumMessage(cmd);
			break;
		case 119:
			this.OnUpdataRoundPlayerTradeMessage(cmd);
			break;
		case 120:
			this.OnChangeNpcModel(cmd);
			break;
		case 121:
			this.OnPlayerWorshipInfo(cmd);
			break;
		case 122:
			this.OnWorshipUpInfo(cmd);
			break;
		case 123:
			this.OnResRoundMonsterOwnerMessage(cmd);
			break;
		case 124:
			this.OnShowGoods(cmd);
			break;
		case 126:
			this.OnPlayerMagcWeapen(cmd);
			break;
		case 127:
			this.OnPlayerCancelMagc(cmd);
			break;
		case 128:
			this.OnResBandStateChange(cmd);
			break;
		case 130:
			this.OnRespushRollMessage(cmd);
			break;
		case 131:
			this.OnResRollMessage(cmd);
			break;
		}
	}

	/// <summary>
	/// Updates the bind flag only on goods held by the main player. Unknown goods ids are ignored.
	/// </summary>
	private void OnResBandStateChange(CmdInfo cmd)
	{
		ResBandStateChangeMessage resBandStateChangeMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResBandStateChangeMessage>(cmd.body);
		Goods playerGoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(resBandStateChangeMessage.goodID);
		if (playerGoods != null)
		{
			playerGoods.bBind = resBandStateChangeMessage.isBand;
		}
	}

	/// <summary>
	/// Applies an illusion (MagcIndex) to a player's equipment. Slot 13 is checked first: if
	/// equipItem2 resolves to goods data, slot 13 holds an item and that item's EquipType is 13,
	/// only the slot-13 equipment object changes. Otherwise, if slot 10 holds an item, the current
	/// equipment snapshot changes, and for the main player the slot-10 equipment object changes as
	/// well. The weapon appearance and lights are then refreshed, and for the main player the UI is
	/// too.
	/// </summary>
	private void OnPlayerMagcWeapen(CmdInfo cmd)
	{
		ResPlayerItemIllusionMessage resPlayerItemIllusionMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerItemIllusionMessage>(cmd.body);
		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resPlayerItemIllusionMessage.playerId);
		if (player != null)
		{
			GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(resPlayerItemIllusionMessage.equipItem2);
			if (goods != null && player.GetCurEquip().CharEuipID[13] != 0L && goods.EquipType == 13)
			{
				player.GetEquipment(13).MagcIndex = resPlayerItemIllusionMessage.equipItem2;
			}
			else if (player.GetCurEquip().CharEuipID[10] != 0L)
			{
				player.GetCurEquip().MagcIndex = resPlayerItemIllusionMessage.equipItem2;
				if (player.IsMain)
				{
					player.GetEquipment(10).MagcIndex = resPlayerItemIllusionMessage.equipItem2;
				}
				GoodsData goods2 = UnitySingleton<GoodsManager>.Instance.GetGoods(player.GetCurEquip().CharEuipID[10]);
				if (goods2 != null)
				{
					player.ChangeEquipmentShow(goods2, true);
					// The coroutine waits one second, then rebuilds the light effects after
					// ChangeEquipmentShow has swapped the model.
					base.StartCoroutine(this.ShowPlayerWeapenLight(player));
				}
				if (player.isMain)
				{
					UnitySingleton<UIManager>.Instance.EquipEquipment(10);
					UICharacter uICharacter = UnitySingleton<UIManager>.Instance.GetUICharacter();
					if (uICharacter != null && uICharacter.showWindow)
					{
						uICharacter.SetLightShow(player);
					}
				}
			}
		}
	}

	/// <summary>
	/// Waits one second, then removes the player's effect lights and shows them again. The yield
	/// break is the end of the iterator.
	/// </summary>
	private IEnumerator ShowPlayerWeapenLight(Player Obj)
	{
		yield return new WaitForSeconds(1f);
		Obj.ForceRemoveEffectLight();
		Obj.ShowLightList();
		yield break;
	}

	/// <summary>
	/// Removes an illusion. The slot is matched by comparing equipItem1 with the item id in slot 10
	/// first and then in slot 13. The slot-10 path also refreshes the appearance, the light and the
	/// main player's UI; the slot-13 path only clears MagcIndex.
	/// </summary>
	private void OnPlayerCancelMagc(CmdInfo cmd)
	{
		ResPlayerRetItemIllusionMessage resPlayerRetItemIllusionMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerRetItemIllusionMessage>(cmd.body);
		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resPlayerRetItemIllusionMessage.playerId);
		if (player != null)
		{
			if (player.GetCurEquip().CharEuipID[10] != 0L && player.GetCurEquip().CharEuipID[10] == resPlayerRetItemIllusionMessage.equipItem1)
			{
				player.GetCurEquip().MagcIndex = 0;
				if (player.IsMain)
				{
					player.GetEquipment(10).MagcIndex = 0;
				}
				GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(player.GetCurEquip().CharEuipID[10]);
				if (goods != null)
				{
					player.ChangeEquipmentShow(goods, true);
					base.StartCoroutine(this.ShowPlayerWeapenLight(player));
				}
				if (player.isMain)
				{
					UnitySingleton<UIManager>.Instance.EquipEquipment(10);
					UICharacter uICharacter = UnitySingleton<UIManager>.Instance.GetUICharacter();
					if (uICharacter != null && uICharacter.showWindow)
					{
						uICharacter.SetLightShow(player);
					}
				}
			}
			else if (player.GetCurEquip().CharEuipID[13] != 0L && player.GetCurEquip().CharEuipID[13] == resPlayerRetItemIllusionMessage.equipItem1)
			{
				player.GetEquipment(13).MagcIndex = 0;
			}
		}
	}

	/// <summary>
	/// Builds a temporary Goods from the equip data in the message and opens its tips in SHOW_OTHER
	/// mode; the item is not added to any bag.
	/// </summary>
	private void OnShowGoods(CmdInfo cmd)
	{
		ResShowGoodsMessage resShowGoodsMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResShowGoodsMessage>(cmd.body);
		Goods goods = new Goods();
		goods.SetBaseInfo(resShowGoodsMessage.equip);
		if (goods != null)
		{
			UnitySingleton<UIManager>.Instance.ShowGoodsTips(goods, ShowType.SHOW_OTHER);
		}
	}

	/// <summary>
	/// Worship info and cost updates reach the worship window only when it exists. Otherwise they
	/// are discarded.
	/// </summary>
	private void OnPlayerWorshipInfo(CmdInfo cmd)
	{
		ResPlayerWorshipInfoMessage resPlayerWorshipInfoMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerWorshipInfoMessage>(cmd.body);
		if (UnitySingleton<UIManager>.Instance.GetUIWorship() != null)
		{
			UnitySingleton<UIManager>.Instance.GetUIWorship().ShowInfo(resPlayerWorshipInfoMessage);
		}
	}

	private void OnWorshipUpInfo(CmdInfo cmd)
	{
		ResWorshipUpInfoMessage resWorshipUpInfoMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResWorshipUpInfoMessage>(cmd.body);
		if (UnitySingleton<UIManager>.Instance.GetUIWorship() != null)
		{
			UnitySingleton<UIManager>.Instance.GetUIWorship().UpCostNum(resWorshipUpInfoMessage.costnum);
		}
	}

	/// <summary>
	/// Swaps an NPC's model. The existing monster is deleted and then rebuilt from the new npcInfo,
	/// taking its NPC type from the monster table, or 10 when the model id is not in that table.
	/// The rebuilt monster is looked up again by npcId to position it, so this depends on
	/// DeserializeMonsterData registering it under the same id.
	/// </summary>
	private void OnChangeNpcModel(CmdInfo cmd)
	{
		ResChangeNpcInfoMessage resChangeNpcInfoMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResChangeNpcInfoMessage>(cmd.body);
		Monster monster = UnitySingleton<MonsterManager>.Instance.GetMonster(resChangeNpcInfoMessage.npcInfo.npcId);
		if (monster != null)
		{
			UnitySingleton<MonsterManager>.Instance.DelMonster(monster.ID);
			MonsterBase monster2 = UnitySingleton<DataManager>.Instance.GetMonster(resChangeNpcInfoMessage.npcInfo.npcModelId);
			if (monster2 != null)
			{
				this.DeserializeMonsterData(UnitySingleton<DataManager>.Instance.MonsterAttribute(resChangeNpcInfoMessage.npcInfo), monster2.NPCType);
			}
			else
			{
				this.DeserializeMonsterData(UnitySingleton<DataManager>.Instance.MonsterAttribute(resChangeNpcInfoMessage.npcInfo), 10);
			}
			Vector3 position = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(resChangeNpcInfoMessage.npcInfo.x, resChangeNpcInfoMessage.npcInfo.z);
			UnitySingleton<MonsterManager>.Instance.GetMonster(resChangeNpcInfoMessage.npcInfo.npcId).SetPosition(position);
		}
	}

	/// <summary>
	/// Switches a player to a new model, passing true to DiyerModel, and returns early when the
	/// model id is unchanged. GraphicsID is reset to 0 first. For the main player, camera movement
	/// is switched back on and the touch limit is released.
	/// </summary>
	private void OnDiyer(CmdInfo cmd)
	{
		ResDiyerModelMessage resDiyerModelMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResDiyerModelMessage>(cmd.body);
		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resDiyerModelMessage.playerid);
		if (player != null)
		{
			if (player.ModelID == resDiyerModelMessage.modelId)
			{
				return;
			}
			player.GraphicsID = 0;
			player.DiyerModel(resDiyerModelMessage.modelId, true);
			if (player.IsMain)
			{
				UnitySingleton<GameApp>.Instance.bCameraMove = true;
				UnitySingleton<UIManager>.Instance.TouchLimit(false);
			}
		}
	}

	/// <summary>
	/// Records a new model id. The visual model is rebuilt only when GraphicsID is 0; otherwise
	/// only ModelID and the UI model view are updated. The main player also sees tip 700393.
	/// </summary>
	private void OnChangeMainModel(CmdInfo cmd)
	{
		ResChangeMainModelMessage resChangeMainModelMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResChangeMainModelMessage>(cmd.body);
		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resChangeMainModelMessage.playerId);
		if (player != null)
		{
			if (player.ModelID == resChangeMainModelMessage.modelId)
			{
				return;
			}
			if (player.IsMain)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(0, UnitySingleton<DataManager>.Instance.GetString(700393));
			}
			player.ModelID = resChangeMainModelMessage.modelId;
			if (player.GraphicsID == 0)
			{
				player.ForceRemoveEffectLight();
				player.DiyerModel(resChangeMainModelMessage.modelId, false);
			}
			UnitySingleton<UIManager>.Instance.UpdeateModelShow();
		}
	}

	/// <summary>
	/// Requests the contents of bag type 0; SendSmallStageAsk below requests bag type 2.
	/// GetPackegGoods handles both replies.
	/// </summary>
	private void SendPackageAsk()
	{
		ReqBackpackListMessage reqBackpackListMessage = new ReqBackpackListMessage();
		reqBackpackListMessage.bagType = 0;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBackpackListMessage>(reqBackpackListMessage, (int)reqBackpackListMessage.msgID));
	}

	public void SendSmallStageAsk()
	{
		ReqBackpackListMessage reqBackpackListMessage = new ReqBackpackListMessage();
		reqBackpackListMessage.bagType = 2;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBackpackListMessage>(reqBackpackListMessage, (int)reqBackpackListMessage.msgID));
	}

	/// <summary>
	/// Takes a single unit (num is fixed at 1) of the given goods out of the store of the given
	/// type, for the given NPC id.
	/// </summary>
	public void ClickInStroage(Goods good, PLAYER_EXTEND_ID type, long id)
	{
		ReqBackpackOutStoreMessage reqBackpackOutStoreMessage = new ReqBackpackOutStoreMessage();
		reqBackpackOutStoreMessage.bagType = (int)type;
		reqBackpackOutStoreMessage.npcId = id;
		reqBackpackOutStoreMessage.goodsId = good.ID;
		reqBackpackOutStoreMessage.num = 1;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqBackpackOutStoreMessage>(reqBackpackOutStoreMessage, (int)reqBackpackOutStoreMessage.msgID));
	}

	/// <summary>
	/// Sends a clear-up request for one bag type. npcId defaults to 0 when no NPC is involved.
	/// </summary>
	public void backPacklist(PLAYER_EXTEND_ID type, long id = 0L)
	{
		ReqClearUpBackpackMessage reqClearUpBackpackMessage = new ReqClearUpBackpackMessage();
		reqClearUpBackpackMessage.bagType = (int)type;
		reqClearUpBackpackMessage.npcId = id;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqClearUpBackpackMessage>(reqClearUpBackpackMessage, (int)reqClearUpBackpackMessage.msgID));
	}

	/// <summary>
	/// Takes everything out of bag type 2 in a single request.
	/// </summary>
	public void SendSmallStageAllGetAsk()
	{
		ReqBackpackOutStoreAllMessage reqBackpackOutStoreAllMessage = new ReqBackpackOutStoreAllMessage();
		reqBackpackOutStoreAllMessage.bagType = 2;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqBackpackOutStoreAllMessage>(reqBackpackOutStoreAllMessage, (int)reqBackpackOutStoreAllMessage.msgID));
	}

	/// <summary>
	/// Loads a full bag listing. Type 0 fills the main pack and clears isAskPackage. Types 1 and 3
	/// fill storage and open the depot UI. Type 2 fills the small stage and shows it. The package
	/// window is refreshed afterwards, even when no main player exists.
	/// </summary>
	private void GetPackegGoods(CmdInfo cmd)
	{
		Helper.LogWarning("收到背包数据");
		ResBackpackListMessage resBackpackListMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResBackpackListMessage>(cmd.body);
		if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer() != null)
		{
			if (resBackpackListMessage.bagType == 0)
			{
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ProtoBuf_DeserializePackeg(resBackpackListMessage);
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().isAskPackage = false;
			}
			else if (resBackpackListMessage.bagType == 3 || resBackpackListMessage.bagType == 1)
			{
				UnitySingleton<DataManager>.Instance.ProtoBuf_DeserializeStorage(resBackpackListMessage);
				UnitySingleton<UIManager>.Instance.OpenUI(INTERFACE_TYPE.INTERFACE_TYPE_DEPOT);
				// The NPC id is cleared first, so type 3 leaves it at 0 and only type 1 records
				// the npcId from the message.
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetNPCid(0L);
				if (resBackpackListMessage.bagType == 1)
				{
					UnitySingleton<PlayerManager>.Instance.GetMainPlayer().SetNPCid(resBackpackListMessage.npcId);
				}
			}
			else if (resBackpackListMessage.bagType == 2)
			{
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ProtoBuf_DeserializeSmallPackeg(resBackpackListMessage);
				UnitySingleton<UIManager>.Instance.ShowSmallStage();
			}
		}
		if (UnitySingleton<UIManager>.Instance.GetUIPapkage() != null)
		{
			UnitySingleton<UIManager>.Instance.GetUIPapkage().UpDateInfo();
		}
	}

	/// <summary>
	/// Adds goods to a bag, with the layout set by each item's gridId. The tip sound plays for
	/// every bag type before the body is read. After the branches, the main player's UpFountion(3)
	/// runs, and the full-pack tip is shown when the pack is full; both steps assume a main player
	/// exists.
	/// </summary>
	private void OnAddPackegGoods(CmdInfo cmd)
	{
		UnitySingleton<SoundManager>.Instance.PlaySoundForce("ui_tishi", false);
		ResAddBackpackMessage resAddBackpackMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResAddBackpackMessage>(cmd.body);
		if (resAddBackpackMessage.bagType == 0)
		{
			UnitySingleton<SoundManager>.Instance.PlaySoundForce("shiqu_baoshi", false);
			for (int i = 0; i < resAddBackpackMessage.GoodList.Count; i++)
			{
				Goods goods = new Goods();
				goods.PackegPos = resAddBackpackMessage.GoodList[i].gridId;
				goods.SetBaseInfo(resAddBackpackMessage.GoodList[i]);
				// When NotShow is 1, new items are added without a hit tip but are still flagged
				// with the new icon.
				if (resAddBackpackMessage.NotShow != 1)
				{
					UnitySingleton<UIManager>.Instance.ShowHitTip(goods.goodindex, goods.Amount);
				}
				goods.isShowNewIcon = true;
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AddPackegGoods(goods);
				UnitySingleton<UIManager>.Instance.CheckEquimentWeared(goods);
				goods = null;
			}
			// Count changes apply only to goods the main player already holds. Ids that are not
			// found are skipped.
			for (int j = 0; j < resAddBackpackMessage.countChange.Count; j++)
			{
				Goods playerGoods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetPlayerGoods(resAddBackpackMessage.countChange[j].GoodID);
				if (playerGoods != null)
				{
					UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ChangeGoodsNum(resAddBackpackMessage.countChange[j].GoodID, resAddBackpackMessage.countChange[j].Amount, resAddBackpackMessage.NotShow);
				}
				playerGoods = null;
			}
		}
		else if (resAddBackpackMessage.bagType == 2)
		{
			for (int k = 0; k < resAddBackpackMessage.GoodList.Count; k++)
			{
				Goods goods2 = new Goods();
				goods2.PackegPos = resAddBackpackMessage.GoodList[k].gridId;
				goods2.SetBaseInfo(resAddBackpackMessage.GoodList[k]);
				// Small-stage items are not marked new. The UI page is updated for each item with
				// mode 1, while removals use mode 2.
				goods2.isShowNewIcon = false;
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AddSmallPackegGoods(goods2);
				UnitySingleton<UIManager>.Instance.ShowCurPageSmallStage(1, goods2);
				goods2 = null;
			}
		}
		else if (resAddBackpackMessage.bagType == 3 || resAddBackpackMessage.bagType == 1)
		{
			UnitySingleton<UIManager>.Instance.StorageAdd(resAddBackpackMessage);
			for (int l = 0; l < resAddBackpackMessage.countChange.Count; l++)
			{
				UnitySingleton<UIManager>.Instance.StorageChangeNumber(resAddBackpackMessage.countChange[l]);
			}
		}
		else
		{
			for (int m = 0; m < resAddBackpackMessage.GoodList.Count; m++)
			{
				Goods goods3 = new Goods();
				goods3.PackegPos = resAddBackpackMessage.GoodList[m].gridId;
				goods3.SetBaseInfo(resAddBackpackMessage.GoodList[m]);
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AddPackegGoods(goods3);
				goods3 = null;
			}
		}
		UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UpFountion(3);
		if (UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull())
		{
			UnitySingleton<UIManager>.Instance.ShowPackageTips(true);
		}
	}

	/// <summary>
	/// Starts a cooldown only when Result is 50 and the user is the main player. All other results
	/// are ignored.
	/// </summary>
	private void OnPlayerUseGoods(CmdInfo cmd)
	{
		ResPlayerUseGoodMessage resPlayerUseGoodMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResPlayerUseGoodMessage>(cmd.body);
		if (resPlayerUseGoodMessage.Result == 50 && resPlayerUseGoodMessage.PlayerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
		{
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().AddNewGoodCD(resPlayerUseGoodMessage.ModelID, resPlayerUseGoodMessage.UseTime);
		}
	}

	/// <summary>
	/// Applies a single amount change. The pack goes to the main player, while the depot and remote
	/// store go to the storage UI. Other bag types change nothing, but UpFountion(3) still runs.
	/// </summary>
	private void OnPackageNumChange(CmdInfo cmd)
	{
		ResAmountChangedMessage resAmountChangedMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResAmountChangedMessage>(cmd.body);
		switch ((PLAYER_EXTEND_ID)resAmountChangedMessage.bagType)
		{
		case PLAYER_EXTEND_ID.PEI_PACKET:
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ChangeGoodsNum(resAmountChangedMessage.countChange.GoodID, resAmountChangedMessage.countChange.Amount, resAmountChangedMessage.NotShow);
			break;
		case PLAYER_EXTEND_ID.PEI_DEPOT:
		case PLAYER_EXTEND_ID.PEI_RemoteStore:
			UnitySingleton<UIManager>.Instance.StorageChangeNumber(resAmountChangedMessage.countChange);
			break;
		}
		UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UpFountion(3);
	}

	/// <summary>
	/// Removes goods by id. Bag 0 uses the first if. Bags 2, 1/3 and 4 use the if/else-if chain
	/// that follows, and bag 0 matches none of those branches. Type 4 returns before UpFountion(3)
	/// when the equipment has no base info.
	/// </summary>
	private void OnDeletePackageGoods(CmdInfo cmd)
	{
		ResRemoveBackpackMessage resRemoveBackpackMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResRemoveBackpackMessage>(cmd.body);
		if (resRemoveBackpackMessage.bagType == 0)
		{
			Goods goods = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetGoods(resRemoveBackpackMessage.GoodID);
			if (goods != null)
			{
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DeletePackegGoods(resRemoveBackpackMessage.GoodID);
				UnitySingleton<UIManager>.Instance.ChangeGoods(goods, 2);
				// The full-pack tip is closed only after the removal leaves room.
				if (!UnitySingleton<PlayerManager>.Instance.GetMainPlayer().PackegIsFull())
				{
					UnitySingleton<UIManager>.Instance.ShowPackageTips(false);
				}
				GoodsData goodsData = goods.GoodsBaseInfo;
				// Removing an item with use type 3 also refreshes the UI drug list.
				if (goodsData.UseType == 3)
				{
					UnitySingleton<UIManager>.Instance.DeletDrugList();
				}
			}
			else
			{
				Helper.LogError("删除物品出错 " + resRemoveBackpackMessage.GoodID);
			}
		}
		if (resRemoveBackpackMessage.bagType == 2)
		{
			Goods smallGoodsPos = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetSmallGoodsPos(resRemoveBackpackMessage.GoodID);
			if (smallGoodsPos != null)
			{
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DeleteSmallPackegGoods(resRemoveBackpackMessage.GoodID);
			}
			else
			{
				Helper.LogError("删除物品出错 " + resRemoveBackpackMessage.GoodID);
			}
			// Runs even when the id was not found, passing null to the small-stage page update.
			UnitySingleton<UIManager>.Instance.ShowCurPageSmallStage(2, smallGoodsPos);
		}
		else if (resRemoveBackpackMessage.bagType == 1 || resRemoveBackpackMessage.bagType == 3)
		{
			UnitySingleton<UIManager>.Instance.StorageRemove(resRemoveBackpackMessage);
		}
		else if (resRemoveBackpackMessage.bagType == 4)
		{
			Goods equipmentByID = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().GetEquipmentByID(resRemoveBackpackMessage.GoodID);
			if (equipmentByID != null)
			{
				GoodsData goodsData = equipmentByID.GoodsBaseInfo;
				if (goodsData == null)
				{
					return;
				}
				// Equipped goods are removed by their equip slot type, not by id.
				UnitySingleton<PlayerManager>.Instance.GetMainPlayer().DeleteEquip(goodsData.EquipType);
				UnitySingleton<UIManager>.Instance.ChangeGoods(equipmentByID, 2);
			}
		}
		UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UpFountion(3);
	}

	/// <summary>
	/// Status 1 or 2 equips, and status 3 unequips, each with its own sound. Other statuses only
	/// run UpFountion(3).
	/// </summary>
	private void OnPlayerEquip(CmdInfo cmd)
	{
		ResEquipmentGoodMessage resEquipmentGoodMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResEquipmentGoodMessage>(cmd.body);
		if (resEquipmentGoodMessage.Status == 1 || resEquipmentGoodMessage.Status == 2)
		{
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().ChangeEquipment(resEquipmentGoodMessage);
			UnitySingleton<SoundManager>.Instance.PlaySoundForce("wuqi_zhuangbei", false);
		}
		else if (resEquipmentGoodMessage.Status == 3)
		{
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UnEquip(resEquipmentGoodMessage);
			UnitySingleton<SoundManager>.Instance.PlaySoundForce("wuqi_quxia", false);
		}
		UnitySingleton<PlayerManager>.Instance.GetMainPlayer().UpFountion(3);
	}

	/// <summary>
	/// Updates the equipment shown on other players. Messages about the main user id, or about any
	/// player marked IsMain, are dropped.
	/// </summary>
	private void OnChangeEquipment(CmdInfo cmd)
	{
		ResChangeOtherEquimentMessage resChangeOtherEquimentMessage = ProtobufSerializer.GetInstance().protobufDeserToObject<ResChangeOtherEquimentMessage>(cmd.body);
		if (resChangeOtherEquimentMessage.playerid == (int)UnitySingleton<PlayerManager>.Instance.GetMainUserID())
		{
			return;
		}
		Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(resChangeOtherEquimentMessage.playerid);
		if (player != null)
		{
			if (player.IsMain)
			{
				return;
			}
			if (resChangeOtherEquimentMessage.mount == 1)
			{
				// When mount is 1, the snapshot is applied and the appearance refreshed only if
				// ChangeEuqipQuick reports a change. Otherwise the slot is cleared with 0, 0 and
				// null, and the item is hidden.
				if (player.ChangeEuqipQuick(resChangeOtherEquimentMessage.EquipmentSnapshot.EuipPOS, resChangeOtherEquimentMessage.EquipmentSnapshot.CharEuipID, resChangeOtherEquimentMessage.EquipmentSnapshot.CharQuipLevel, resChangeOtherEquimentMessage.EquipmentSnapshot))
				{
					player.ChangeEquipmentShow(resChangeOtherEquimentMessage.EquipmentSnapshot.CharEuipID, true);
				}
			}
			else
			{
				player.ChangeEuqipQuick(resChangeOtherEquimentMessage.EquipmentSnapshot.EuipPOS, 0, 0, null);
				player.ChangeEquipmentShow(resChangeOtherEquimentMessage.EquipmentSnapshot.CharEuipID, false);
			}
		}
		player = null;
	}

	/// <summary>
	/// Starts a bag slot unlock. Bag 0 updates the main player's timer and the package window,
	/// while bags 1 and 3 go to the storage UI.
	/// </summary>
	private void OnUnlockBox(CmdInfo cmd)
	{
		ResUnlockBoxMessage resUnlockBoxMessage = ProtobufSerializer.Instance.protobufDeserToObject<ResUnlockBoxMessage>(cmd.body);
		switch (resUnlockBoxMessage.bagType)
		{
		case 0:
			// EndTime is divided by 1000 with integer truncation. For example, 90500 gives 90.
			UnitySingleton<PlayerManager>.Instance.GetMainPlayer().nUnlockRemainTime = (int)(resUnlockBoxMessage.EndTime / 1000L);
			UnitySingleton<UIManager>.Instance.GetUIPapkage().UpBoxLock(2, resUnlockBoxMessage.PosIndex);
			break;
		case 1:
		case 3:
			UnitySingleton<UIManager>.Instance.StorageUnlockBox(resUnlockBoxMessage);
			break;
		}
	}
}
