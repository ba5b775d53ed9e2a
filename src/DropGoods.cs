/*
 * Represents a dropped item on the map. Init records the item id, the current map and the goods
 * data, starts ShowModle, and places the object through SetCurPos, which also stores the point the
 * pickup trail starts from. ShowModle plays a sound chosen by whether the goods name matches the
 * gold name and sets the billboard label. It then takes the drop model from a pool prefixed "D_",
 * creating the pool on first use, optionally spawns a drop effect, and after half a second
 * registers itself with GoodsManager under ItemID. DestoryDrop launches the trail toward the main
 * player, removes the effect child, and returns the model and this object to their pools.
 */
using System.Collections;
using UnityEngine;

public class DropGoods : MonoBehaviour
{
    private string model;
    public long mapid;
    private Goods Data;
    private GameObject obj;
    public long ItemID;
    private bool isgold;
    Vector2 tvector2 = Vector2.zero;
	
	private float delattime = 1.0f;
    public void Init(long id, float x, float z, Goods good)
    {
        ItemID = id;
        mapid = UnitySingleton<SceneManager>.Instance.CurMapID;
        Data = good;
        // ShowModle runs synchronously up to its first yield inside this call, so Data must
        // already be assigned; the position is applied only afterwards.
        StartCoroutine(ShowModle());
        tvector2.x= x;
		tvector2.y = z;
        SetCurPos(x, z);
    }

    public void SetCurPos(float x, float z)
    {
        Data.m_fPosX = x;
        Data.m_fPosZ = z;
        Vector3 pos = UnitySingleton<SceneManager>.Instance.GetCurSceneInfo().GetRealVec(x, z);
        this.transform.position = pos;
        // FlyStartV3 keeps the last placed position, so FlyEffect can start its trail there even
        // after this object has gone back to a pool.
        FlyStartV3 = pos;
    }

    private IEnumerator ShowModle()
    {
        if (null != Data.GoodsBaseInfo)
        {
            if (Data.GoodsBaseInfo.GoodsName.Equals("金币"))//gold类
            {
                isgold = true;
                UnitySingleton<SoundManager>.Instance.PlaySound("ui_goumai", false);
            }
            else
            {
                UnitySingleton<SoundManager>.Instance.PlaySound("diaoluo_xiangzi", false);
            }
            UILabel HUDInfo = transform.Find("Billboard/Label1").GetComponent<UILabel>();
            HUDInfo.text = UnitySingleton<DataManager>.Instance.GetString(Data.GoodsBaseInfo.TextName);

            model = UnitySingleton<DataManager>.Instance.GetModelName(Data.GoodsBaseInfo.DropModelid);
        }
        else
        {
            // Without base info nothing is spawned and the drop is never registered with
            // GoodsManager.
            yield break;
        }
        // An empty model name falls back to a fixed default model, so a pooled object can still be
        // spawned.
        if (string.IsNullOrEmpty(model))
        {
            model = "empty00";
            Helper.LogError("not found this monster mode: " + model);
        }
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool("D_" + model))
        {
            UnitySingleton<PoolManager>.Instance.CreatePool("D_" + model, model, global::AssetType.effect, 2, true);
        }
        // CreatePool may finish later, so the coroutine polls every 0.1 seconds until the pool
        // exists before taking an object from it.
        while (!UnitySingleton<PoolManager>.Instance.HasThisPool("D_" + model))
        {
            yield return new WaitForSeconds(0.1f);
        }
        obj = UnitySingleton<PoolManager>.Instance.GetPool("D_" + model).GetObject();
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);
        // GoodsBaseInfo is non-null here because the null case already left the coroutine.
        if (!string.IsNullOrEmpty(Data.GoodsBaseInfo.DropEffectIDName))
        {
            StartCoroutine(DropEffect(Data.GoodsBaseInfo.DropEffectIDName));
        }
        // Registration with GoodsManager happens half a second after the model appears, not at
        // once.
        yield return new WaitForSeconds(0.5f);
        UnitySingleton<GoodsManager>.Instance.AddDropGoods(ItemID, this);
    }

    /// <summary>
    /// 取回物品
    /// </summary>
    /// <returns></returns>
    public Goods GetGoods()
    {
        return Data;
    }

    /// <summary>
    /// 失效掉落
    /// </summary>
    public void DestoryDrop()
    {
        // Unity's overloaded comparison makes this false once the component is destroyed. The
        // trail coroutine runs on the UIManager instance, so it is not tied to this component,
        // which is handed back to a pool below.
        if (this!=null)
        {
            UnitySingleton<UIManager>.Instance.StartCoroutine(FlyEffect());
        }
    
        if (obj != null)
        {
            // The child named "Drop_effect" is the one DropEffect created; it is destroyed rather
            // than returned to its pool.
            if (transform.FindChild("Drop_effect") != null)
            {
                GameObject Drop_effect = transform.FindChild("Drop_effect").gameObject;
                if (Drop_effect)
                {
                    Destroy(Drop_effect);
                }
            }

            UnitySingleton<PoolManager>.Instance.BackPool("D_" + model, obj);
            obj = null;
            // Clearing obj and model means a repeated call skips the model return and only hands
            // this object back to the "EmpDrop" pool.
            model = string.Empty;
        }

        UnitySingleton<PoolManager>.Instance.BackPool("EmpDrop", gameObject);
    }

    private Vector3 FlyStartV3 = Vector3.zero;

    /// <summary>
    /// 拾取时飞向玩家的拖尾特效
    /// </summary>
    /// <returns></returns>
    private IEnumerator FlyEffect()
    {
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool("newbuff_wupingtuowei"))
        {
            UnitySingleton<PoolManager>.Instance.CreatePool("newbuff_wupingtuowei", "newbuff_wupingtuowei", global::AssetType.magiceffect, 4, true);
            // Yielding one frame gives the new pool a chance to appear before the polling loop
            // starts.
            yield return 1;
        }

        while (!UnitySingleton<PoolManager>.Instance.HasThisPool("newbuff_wupingtuowei"))
        {
            yield return 1;
        }

        Pool po = UnitySingleton<PoolManager>.Instance.GetPool("newbuff_wupingtuowei");
        if (null == po)
        {
            yield break;
        }

        GameObject obj = po.GetObject();
        if (obj != null)
        {
            // A HelperCurve is added to the trail object each time it is taken. It is aimed from
            // the drop position to the main player, with both points raised 0.8 on y.
            HelperCurve EffectFly = obj.AddComponent<HelperCurve>();
            if (EffectFly != null)
            {
                EffectFly.tragetTran = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform;
                EffectFly.EndPoint = UnitySingleton<PlayerManager>.Instance.GetMainPlayer().transform.localPosition + new Vector3(0, 0.8f, 0);
                EffectFly.StartPoint = FlyStartV3 + new Vector3(0, 0.8f, 0);
                EffectFly.enabled = true;
                EffectFly.gameObject.SetActive(true);
            }
        }
    }

    private IEnumerator DropEffect(string effectname)
    {
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool(effectname))
        {
            UnitySingleton<PoolManager>.Instance.CreatePool(effectname, effectname, global::AssetType.magiceffect, 4, true);
            yield return 1;
        }

        while (!UnitySingleton<PoolManager>.Instance.HasThisPool(effectname))
        {
            yield return 1;
        }

        Pool po = UnitySingleton<PoolManager>.Instance.GetPool(effectname);
        if (null == po)
        {
            yield break;
        }

        GameObject obj = po.GetObject();
        obj.transform.parent = transform;
        // The fixed name lets DestoryDrop find and remove this effect under the drop.
        obj.name = "Drop_effect";
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);
    }
}
