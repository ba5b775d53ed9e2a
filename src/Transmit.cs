/*
 * Acts as a transfer point: when the main player enters its collider it sends a transfer request
 * for TransmitID, limited by a 15-second cooldown stored on the network manager and so shared by
 * every instance. SetTrasnMitID assigns the IDs and attaches a floating zone-name label.
 */
using UnityEngine;
using com.game.proto;

public class Transmit : MonoBehaviour {

    public long TransmitID;
    public int TransmitModelID;

    private TransfInfo myTrans;

	void OnTriggerEnter(Collider con)
	{
        // Config is looked up on every entry; without config for TransmitModelID the trigger does
        // nothing.
        myTrans = UnitySingleton<DataManager>.Instance.GetTransfInfo(TransmitModelID);
        if (myTrans == null) return;
        if (con.gameObject == UnitySingleton<PlayerManager>.Instance.GetMainPlayer().gameObject)
        {
            // Whole seconds since the last request; e.g. a difference of 9500 gives 9, so the tip
            // shows 15 - 9 = 6.
            long time = (UnitySingleton<GameApp>.Instance.ServerTime - UnitySingleton<NetManager>.Instance.TromsmitCoolTime) / 1000;
            // A stored time of 0 means no request yet, so the first entry sends without waiting.
            if (UnitySingleton<NetManager>.Instance.TromsmitCoolTime == 0 || time >= 15)
            {
                ReqUseTransfeMessage msg = new ReqUseTransfeMessage();
                msg.tranId = TransmitID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.GetInstance().ProtobufSerToBytes<ReqUseTransfeMessage>(msg, (int)msg.msgID));

                // The cooldown restarts when the request is sent, not when it succeeds.
                UnitySingleton<NetManager>.Instance.TromsmitCoolTime = UnitySingleton<GameApp>.Instance.ServerTime;
            }
            else
            {
                UnitySingleton<UIManager>.Instance.ShowTip((int)PopTipForm.PopUP, UnitySingleton<DataManager>.Instance.GetString(740000, (15 - time).ToString()));
            }
        }
	}

    public void SetTrasnMitID(long transid, int transModelID)
    {
        TransmitID = transid;
        TransmitModelID = transModelID;

        SetTransName();
    }

    private void SetTransName()
    {
        string strzoneName = UnitySingleton<DataManager>.Instance.GetTransfZoneName(TransmitModelID);
        // No label is created when the model has no zone name.
        if (!string.IsNullOrEmpty(strzoneName))
        {
            GameObject item = UnitySingleton<PoolManager>.Instance.GetPool("HeadUI").GetObject();
            item.SetActive(true);
            item.AddComponent<UIPanel>();
            item.transform.parent = this.gameObject.transform;
            item.transform.name = "zoneName";
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            // The pooled head UI is reused as a name plate: the other listed elements are hidden
            // and Label3 shows the zone name.
            item.transform.FindChild("Up/Billboard/HUDHead/PK").gameObject.SetActive(false);
            item.transform.FindChild("Up/Billboard/HUDHead/Icon").gameObject.SetActive(false);
            item.transform.FindChild("Up/Billboard/HUDHead/MRankIcon").gameObject.SetActive(false);
            item.transform.FindChild("Up/Billboard/HUDHead/IconNpc").gameObject.SetActive(false);
            item.transform.FindChild("Up/Billboard/HUDHead/Label1").gameObject.SetActive(false);
            item.transform.FindChild("Up/Billboard/HUDHead/Label2").gameObject.SetActive(false);
            item.transform.FindChild("Up/Billboard/HUDHead/Label3").GetComponent <UILabel>().text = strzoneName;
        }
    }

}
