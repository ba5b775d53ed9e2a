/*
 * Runs a lottery-card window. The player types an ID, and the start button posts a signed form to
 * the lottery URL from the game config. The reply sets the text on the result panel. Awake caches
 * both child panels, the input and the label, so it must run before ShowPanel or any click. Show
 * resets the window to the entry panel. HttpReqLottery is a coroutine that toggles the server-wait
 * indicator around the request and, when the reply's code is zero, spends the card held in
 * DataManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System;
using com.game.proto;

public class UILotteryCard : UIWindow
{
    private const string APPKEY = "YOUR_APP_KEY";

    private const string APPID = "YOUR_APP_ID";

    private const string FIRST = "first_recharge";
    private const string LEVELING = "leveling";
    private const string OpenUrl = "http://www.wandoujia.com/apps/com.fz.ilucky";

    /// <summary>
    /// StartReward is the entry panel holding the input, and GotReward is the result panel holding
    /// the label.
    /// </summary>
    private GameObject StartReward;
    private GameObject GotReward;
    private UIInput input;
    private UILabel labelText;

    private bool bInit;

    void Awake()
    {
        if (bInit == true)
        {
            return;
        }

        bInit = false;

        StartReward = transform.FindChild("BeginGet").gameObject;
        GotReward = transform.FindChild("GotReward").gameObject;

        input = transform.FindChild("BeginGet/Input").GetComponent<UIInput>();
        labelText = transform.FindChild("GotReward/labelText").GetComponent<UILabel>();
    }

    /// <summary>
    /// Passing true shows the entry panel and hides the result panel, and false does the reverse,
    /// so exactly one of them is active afterwards.
    /// </summary>
    public void ShowPanel(bool bstar)
    {
        StartReward.SetActive(bstar);
        GotReward.SetActive(!bstar);
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        base.OnUIEvent(name, envent);
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
            default:
                break;
        }
    }

    private void _OnClick(string name)
    {
        if (name.Equals("btnClose"))
        {
            Hide();
        }
        else if (name.Equals("btnReward"))
        {
            Application.OpenURL(OpenUrl);
        }

        else if (name.Equals("btnStartReward"))
        {
            // The typed text goes out as appUserId with an empty account ID and the first-recharge
            // action. Empty input returns before the wait indicator is turned on, so nothing is
            // left waiting.
            string firstChar = input.value;
            if (firstChar.Equals(string.Empty) || string.IsNullOrEmpty(firstChar))
                return;

            // The coroutine turns this indicator off again on both its error and its success
            // branch.
            UnitySingleton<UIManager>.Instance.ShowServerWait(true);
            StartCoroutine(HttpReqLottery(firstChar, "", FIRST));
        }
    }

    public override void Show()
    {
        base.Show();
        ShowPanel(true);
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Hex-encodes the digest in lowercase without dashes, so the 32-byte hash becomes a
    /// 64-character string.
    /// </summary>
    private string SHA256(string str)
    {
        byte[] buffer = Encoding.UTF8.GetBytes(str);
        SHA256Managed sha256 = new SHA256Managed();
        byte[] CryptoText = sha256.ComputeHash(buffer);
        return BitConverter.ToString(CryptoText).Replace("-", string.Empty).ToLower();
    }

    public IEnumerator HttpReqLottery(string appUserId, string appAccountId, string action)
    {
        string sigformat = "action={0}&appAcccountId={1}&appId={2}&appUserId={3}&appkey={4}";
        sigformat = "{0}{1}{2}{3}{4}";
        // The five values are joined with no separators, in the order action, account, app ID,
        // user ID, key. The key goes into the hash but is never added as a form field.
        string sign_ori = string.Format(sigformat,
                                        action,
                                        appAccountId,
                                        APPID,
                                        appUserId,
                                        APPKEY);
        string serverSig = SHA256(sign_ori);

        serverSig = serverSig.Trim();

        WWWForm form = new WWWForm();
        form.AddField("action", action);
        form.AddField("appId", APPID);
        form.AddField("appUserId", appUserId);
        form.AddField("appAccountId", appAccountId);
        form.AddField("sign", serverSig);

        WWW www = new WWW(UnitySingleton<GameApp>.Instance.Gameconfigure.RUrl.LotteryUrl, form);
        // The coroutine pauses here until the request completes.
        yield return www;

        if (www.error != null)
        {
            Helper.LogError("ERROE:" + www.error);
            UnitySingleton<UIManager>.Instance.ShowServerWait(false);
        }
        else
        {
            // This expects the body to decode to a Hashtable whose retCode is a string.
            Hashtable table = MyJson.jsonDecode(www.text) as Hashtable;

            UnitySingleton<UIManager>.Instance.ShowServerWait(false);

            int code = -1;
            if (int.TryParse(table["retCode"] as string, out code))
            {

            }

            if (code == 0)
            {
                ShowPanel(false);

                // This removes the two-character sequence backslash-n from the message, not real
                // newline characters.
                string str = (string)table["retMessage"];
                str = str.Replace("\\n", string.Empty);
                labelText.text = str;
            }
            else if (code == 1004)
            {
                ShowPanel(false);
                labelText.text = UnitySingleton<DataManager>.Instance.GetString(720276);
            }
            else
            {
                ShowPanel(false);
                labelText.text = UnitySingleton<DataManager>.Instance.GetString(720276);
            }

            // Only a prize drawn spends the card; a refused draw keeps it.
            if (code == 0 && UnitySingleton<DataManager>.Instance.lotteryGoods != null)
            {
                // The request is built from the stored card's ID, bag slot and goods index. It is
                // serialized under its own msgID and sent over the game connection.
                ReqUseGoodBackpackMessage msg = new ReqUseGoodBackpackMessage();
                msg.UseType = 1;
                msg.gID = UnitySingleton<DataManager>.Instance.lotteryGoods.ID;
                msg.gridId = UnitySingleton<DataManager>.Instance.lotteryGoods.PackegPos;
                msg.count = 1;
                msg.modeID = UnitySingleton<DataManager>.Instance.lotteryGoods.goodindex;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes<ReqUseGoodBackpackMessage>(msg, msg.msgID));

                // Clearing the stored card means a later draw cannot send a second use request for
                // it.
                UnitySingleton<DataManager>.Instance.lotteryGoods = null;
            }

        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.UILotteryPanel;
    }
}
