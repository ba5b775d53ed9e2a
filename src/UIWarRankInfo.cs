/*
 * Shows the battle ranking from DataManager.WarInfoList as pooled rows. After a battle, it marks
 * each row with its result and shows a win or lose texture for the main player. SetEndInfo calls
 * Show first, so rows exist and are filled before results are matched to them by PlayerID. Rows
 * are cloned from a hidden template on demand and are hidden, not destroyed, when the list
 * shrinks.
 */
using UnityEngine;
using System.Collections;
using com.game.proto;
using System.Collections.Generic;

public class UIWarRankInfo : UIWindow
{
   private bool bInit = false;
   private UITexture EndTexture;

   private List<WarRankItem> ItemList = new List<WarRankItem>();
   private GameObject ItemObj;
   private UIGrid Grid;

   /// <summary>
   /// Child lookups run once. The result texture is hidden on every call so that an old win or lose
   /// image does not reappear on reopen.
   /// </summary>
   private void InitCompent()
   {
      
       if (!bInit)
       {
           bInit = true;
           EndTexture = transform.FindChild("WinOrLose").GetComponent<UITexture>();

           Grid = transform.FindChild("InfpPanel/Grid").GetComponent<UIGrid>();
           ItemObj = Grid.transform.FindChild("InfoItem").gameObject;
           ItemObj.SetActive(false);
       }

       EndTexture.gameObject.SetActive(false);
   }

    public override void Show()
    {
        base.Show();
        InitCompent();
        ShowWarInfo();   
        Grid.repositionNow = true;
    }
    public override void Hide()
    {
        base.Hide();
    }

    public void ShowWarInfo()
    {
        // Rows are filled only while showWindow is true.
        if (showWindow)
        {


            for (int i = 0; i < UnitySingleton<DataManager>.Instance.WarInfoList.Count; i++)
            {
                // Rank is the list position plus one; a new row is cloned only when the pool has
                // no row at this index.
                if (i + 1 > ItemList.Count)
                {
                    GameObject gameObj = UnityEngine.GameObject.Instantiate(ItemObj) as GameObject;
                    gameObj.transform.parent = Grid.transform;
                    gameObj.transform.localPosition = Vector3.zero;
                    gameObj.transform.localScale = Vector3.one;
                    gameObj.name = "InfoItem" + Helper.IntToString(i, 3);

                    WarRankItem item = new WarRankItem();
                    gameObj.SetActive(true);
                    item.Init(gameObj);
                    item.SetInfo(UnitySingleton<DataManager>.Instance.WarInfoList[i], i + 1);
                    ItemList.Add(item);
                }
                else
                {

                    ItemList[i].SetInfo(UnitySingleton<DataManager>.Instance.WarInfoList[i], i + 1);
                    ItemList[i].SetbShow(true);
                }
            }

            // Pooled rows past the current list length are hidden so they keep their objects for
            // reuse.
            for (int i = UnitySingleton<DataManager>.Instance.WarInfoList.Count; i < ItemList.Count; i++)
            {
                ItemList[i].SetbShow(false);
            }
        }
    }

    public void SetEndInfo(ResBattleEndInfoMessage msg)
    {
        Show();
        // Each end entry updates the first row with a matching PlayerID; entries with no row are
        // skipped.
        for (int i = 0; i < msg.endInfo.Count; i++)
        {
            for (int j = 0; j < ItemList.Count; j++)
            {
                if (msg.endInfo[i].playerID == ItemList[j].PlayerID)
                {
                    ItemList[j].SetEndInfo(msg.endInfo[i]);
                    break;
                }
            }

            // Only the main player's entry picks the texture: win 1 loads "Success", 2 loads
            // "Failed", and any other value clears the texture without showing it.
            if (msg.endInfo[i].playerID == UnitySingleton<PlayerManager>.Instance.GetMainUserID())
            {
                if (msg.endInfo[i].win == 1)
                {
                    StartCoroutine(ShowTexture("Success"));
                }
                else if (msg.endInfo[i].win == 2)
                {
                    StartCoroutine(ShowTexture("Failed"));
                }
                else
                {
                    EndTexture.mainTexture = null;
                }
            }
        }
    }

    /// <summary>
    /// Waits for the asset download, then assigns the texture and shows the object; if the resource
    /// comes back null, the object is still shown with its previous texture. The asset is unloaded
    /// after assignment, and exceptions are logged together with the current scene instead of
    /// propagating.
    /// </summary>
    IEnumerator ShowTexture(string texturename)
    {
        yield return UnitySingleton<AssetManager>.Instance.StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(texturename, AssetType.Texture));
        try
        {
            Texture texture = UnitySingleton<AssetManager>.Instance.GetResource(texturename, AssetType.Texture) as Texture;

            if (texture != null)
            {
                EndTexture.mainTexture = texture;
            }
            EndTexture.gameObject.SetActive(true);
            UnitySingleton<AssetManager>.Instance.Unload(texturename, AssetType.Texture);
        }
        catch (System.Exception ex)
        {

            Helper.LogError(ex);
            Helper.LogError(UnitySingleton<SceneManager>.Instance.CurrentScene);
        }
    }


    public override void OnUIEvent(string name, EUIEvent envent) // 按钮响应事件
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                if (name.Equals("Btn_Close"))
                {
                    Hide();
                }
                break;
            default:
                break;
        }
    }

    public override EUIType GetUIType()
    {
        return EUIType.WarEndInfo;
    }
}
