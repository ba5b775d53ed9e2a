/*
 * Shows the end result of an arena match. SetEndInfo looks up the child widgets, picks the result
 * text from the message's ResultType and rank, and starts loading a "Success" or "Failed"
 * background texture. It then writes one line per reward. The texture is downloaded and applied in
 * a coroutine and unloaded from AssetManager once it is assigned. Closing the window sends an
 * arena info request before hiding.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.game.proto;


public class UIConstestEnding :UIWindow
{
    private UILabel EndInfoLabel;
    /// <summary>
    /// 底部图片
    /// </summary>
    private UITexture textureSp;
    private UILabel RewardInfoLabel;
    private void InitCompent()
    {
        // These lookups run on every SetEndInfo call, so the fields are filled before any label is
        // written.
        EndInfoLabel = transform.FindChild("Label").GetComponent<UILabel>();
        textureSp = transform.FindChild("Bg3").GetComponent<UITexture>();
        RewardInfoLabel = transform.FindChild("Label2").GetComponent<UILabel>();
    }
    public override void Show()
    {
        base.Show() ;
    }
    public override void Hide()
    {
        // Clearing the texture reference on hide means the next result does not show the old
        // background while its own texture loads.
        textureSp.mainTexture = null;
        base.Hide();
    }
    public void SetEndInfo(ResAreanEndMessage info)
    {
        InitCompent();        
        string tempInfoStr = string.Empty;
        // An unrecognised ResultType leaves the result label empty and loads no texture.
        switch (info.ResultType)
        {
            case 1:                
                tempInfoStr = UnitySingleton<DataManager>.Instance.GetString(700333,info.CurRank.ToString());
                // The coroutine is started on the UIManager singleton, so its lifetime depends on
                // that object and not on this window.
                UnitySingleton<UIManager>.Instance.StartCoroutine(ShowTexture("Success"));
                break ;
            case 2:
                // A rank of 499 shows text 700335 with "499", while a rank of 500 or more shows
                // text 700480, which has no rank.
                if (info.CurRank < 500)
                {
                    tempInfoStr = UnitySingleton<DataManager>.Instance.GetString(700335, info.CurRank.ToString());
                }                
                else
                {
                    tempInfoStr = UnitySingleton<DataManager>.Instance.GetString(700480);
                }
                UnitySingleton<UIManager>.Instance.StartCoroutine(ShowTexture("Failed"));
                break ;
            default:
                break;
        }
        EndInfoLabel.text = tempInfoStr;
        GoodsData tempGood = null;
        tempInfoStr = string.Empty;
        // Rewards whose goods lookup returns null are skipped. Each found reward adds a line such
        // as "<name> : 3", so two rewards give two lines.
        for (int i = 0; i < info.Reward.Count; i++)
        {
            tempGood = UnitySingleton<GoodsManager>.Instance.GetGoods(info.Reward[i].goodsModelId);
            if (tempGood != null)
            {
                tempInfoStr += UnitySingleton<DataManager>.Instance.GetString(tempGood.TextName)
                    + " : " + info.Reward[i].goodsNum + "\n";
            }
        }
        RewardInfoLabel.text = tempInfoStr;
    }

    IEnumerator ShowTexture(string texturename)
    {
        // Waiting for the download to finish ensures GetResource is called only after the asset
        // has been fetched.
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(texturename, AssetType.Texture));
        try
        {
            Texture texture = UnitySingleton<AssetManager>.Instance.GetResource(texturename, AssetType.Texture) as Texture;
            if (texture != null)
            {
                textureSp.mainTexture = texture;
            }
            // The asset is unloaded right after being assigned. Any exception in this block is
            // logged along with the current scene.
            UnitySingleton<AssetManager>.Instance.Unload(texturename, AssetType.Texture);
        }
        catch (System.Exception ex)
        {
            Helper.LogError(ex);
            Helper.LogError(UnitySingleton<SceneManager>.Instance.CurrentScene);
        }
    }


    public override void OnUIEvent(string name, EUIEvent envent)
    {
        // The event type is not checked, so any event named Btn_Close sends the request.
        if(name.Equals("Btn_Close"))
        {
            ReqArenaInfoMessage message = new ReqArenaInfoMessage();
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(ProtobufSerializer.Instance.ProtobufSerToBytes(message,(int)message.msgID));
            this.Hide();
        }
    }
}
