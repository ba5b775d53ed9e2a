/*
 * Loads a character model from an object pool and attaches weapon and shield models to its bones,
 * with name-keyed material, mesh and element lookups alongside. GetChaterModel gets or creates a
 * "P_"+model-name pool, yields each frame until that pool is registered, parents a pooled model
 * under a holder object, then starts SetRoleWeapon and, for occupations 1 and 4, SetRoleShield.
 * The attach routines first return the bone slot's current child to the pool named after that
 * child, then take a new object from a "W_"+model-name pool and hand it to the Player and ModelPos
 * components on the model's parent. ChangeWepon reuses these routines and clears the slots
 * directly when the weapon id is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.game;

public class EquipAssetsManager : UnitySingleton<EquipAssetsManager>, IManager
{
    /// <summary>
    /// Materials keyed by name; GetMaterial logs and returns null for a missing key rather than
    /// throwing.
    /// </summary>
    private Dictionary<string, Material> mMaterials = new Dictionary<string, Material>();

    /// <summary>
    /// Maps a name to a material name; GetMatName returns string.Empty for a missing key.
    /// </summary>
    private Dictionary<string, string> matsName = new Dictionary<string, string>();
    private List<string> character_mats = new List<string>();

    /// <summary>
    /// Meshes keyed by name, read by GetMesh and GetCombineMesh.
    /// </summary>
    private Dictionary<string, Mesh> mMeshs = new Dictionary<string, Mesh>();

    private Dictionary<string, UnityEngine.Object> characterBaseObjs = new Dictionary<string, UnityEngine.Object>();


    public bool LoadingOver = false;

    /// <summary>
    /// Equipment elements keyed by name, read only through GetElement.
    /// </summary>
    private Dictionary<string, CharacterElement> _Elements;
    private Dictionary<int, CharacterElement> curEquipIndex;
    private byte curSex;

    private List<string> curMats = new List<string>();

    public EquipAssetsManager()
    {
    }

    public Material GetMaterial(string name)
    {
        if (!mMaterials.ContainsKey(name))
        {
            Helper.LogError("not found Material " + name);
            return null;
        }
        return mMaterials[name];
    }

    /// <summary>
    /// Adds one entry per name, in order, including null for missing names, so result index i
    /// always matches names[i]; the capacity of 2 is only an initial size and the list grows as
    /// needed.
    /// </summary>
    public List<Material> GetMaterials(List<string> names)
    {
        List<Material> list = new List<Material>(2);
        for (int i = 0; i < names.Count; i++)
        {
            list.Add(this.GetMaterial(names[i]));
        }
        return list;
    }

    /// <summary>
    /// Wraps a single lookup in a one-element array whose element is null when the name is missing.
    /// </summary>
    public Material[] GetMaterials(string names)
    {

        return new Material[] { this.GetMaterial(names) };
    }

    public Mesh GetMesh(string name)
    {
        if (!mMeshs.ContainsKey(name))
        {
            Helper.LogError("not found Mesh " + name);
            return null;
        }
        return mMeshs[name];
    }

    public string GetMatName(string name)
    {
        if (matsName.ContainsKey(name))
        {
            return matsName[name];
        }
        Helper.LogError("not found Mat " + name);
        return string.Empty;
    }

    /// <summary>
    /// On a missing name this returns a default CombineInstance with a null mesh and sub-mesh index
    /// 0, so callers must check the mesh before combining.
    /// </summary>
    public CombineInstance GetCombineMesh(string name, int index)
    {
        CombineInstance ci = new CombineInstance();
        if (!mMeshs.ContainsKey(name))
        {
            Helper.LogError("not found Mesh " + name);
            return ci;
        }
        ci.mesh = mMeshs[name];
        ci.subMeshIndex = index; // 对应子model
        return ci;
    }


    private CharacterElement GetElement(string str)
    {
        if (_Elements.ContainsKey(str))
        {
            return _Elements[str];
        }
        Helper.LogError("Not found this equip: " + str);
        return null;
    }


    /// <summary>
    /// Always succeeds because the manager has nothing to prepare up front.
    /// </summary>
    public bool Init()
    {
        return true;
    }



    //获取模型 造型id 职业id 武器id 模型存放节点对象
    public IEnumerator GetChaterModel(int modelid, int Occupation, long weponindex, GameObject Obj)
    {
        // The pool name is the model name with a "P_" prefix; for example, if GetModelName returns
        // "hero01", the pool is "P_hero01".
        string modelname = UnitySingleton<DataManager>.Instance.GetModelName(modelid);

        string poolname = "P_" + modelname;

        Pool ObjPool = UnitySingleton<PoolManager>.Instance.GetPool(poolname);

        if (ObjPool == null)
        {
            // A pool can be registered but not yet retrievable while an earlier call is still
            // creating it, so it is created only when it is not registered at all, with a capacity
            // of 4.
            if (UnitySingleton<PoolManager>.Instance.HasThisPool(poolname) == false)
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(poolname, modelname, AssetType.NPCMODEL, 4);
            }

            // Pool creation can finish on a later frame, so the coroutine yields one frame at a
            // time until the pool is registered, and only then fetches it.
            while (UnitySingleton<PoolManager>.Instance.HasThisPool(poolname) == false)
            {
                yield return null;
            }

            ObjPool = UnitySingleton<PoolManager>.Instance.GetPool(poolname);
        }

        // GetObject can return null, which is handled by the logging branch below.
        GameObject myer = ObjPool.GetObject();

        if (myer != null)
        {
            myer.transform.parent = Obj.transform;
            // If the holder has a ModelPos, it is pointed at the new model so it can find it
            // later.
            if (Obj.transform.GetComponent<ModelPos>() != null)
            {
                Obj.transform.GetComponent<ModelPos>().mainmodel = myer.transform;
            }

            // A weapon index of 0 means no weapon; any other value is looked up as goods, and the
            // goods' Modelid selects the weapon model.
            if (weponindex != 0)
            {
                GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(weponindex);
                if (goods != null)
                {
                    StartCoroutine(SetRoleWeapon(myer, goods.Modelid));
                    
                    // For occupations 1 and 4, the shield model id is the weapon model id plus
                    // 100; for example, weapon model 2001 gives shield model 2101.
                    if (Occupation == 1 || Occupation == 4)
                    { StartCoroutine(SetRoleShield(myer,  (goods.Modelid )+100)); }
                }
            }
            // StartCoroutine runs each attach routine up to its first yield, so if the weapon
            // pools already exist, the weapon is attached before the model is shown.
            myer.SetActive(true);

        }
        else
        { 
            Helper.LogError("找不到模型 " + modelname);
        }
    }




    private IEnumerator SetRoleWeapon(GameObject root, int modelid)
    {
        Transform m_SpTrans = null;
        GameObject wp1 = null;
        // The primary weapon hangs from the Bip001_Prop1 bone; if the bone is missing, nothing is
        // removed or attached.
        m_SpTrans = (root.transform.Find("Bip001/Bip001_Prop1"));
        if (m_SpTrans != null && m_SpTrans.childCount > 0)
        {
            // Pooled objects carry their pool's name, so the current child's name is the key used
            // to return it to its pool; only child 0 is handled.
            string oldpoolname = m_SpTrans.GetChild(0).gameObject.name;
            // An empty name identifies no pool, so that child is destroyed instead of being
            // recycled.
            if (oldpoolname.Length > 0)
            {
                UnitySingleton<PoolManager>.Instance.BackPool(oldpoolname, m_SpTrans.GetChild(0).gameObject);
            }
            else
            {
                Helper.LogError("武器模型命名错误 " + oldpoolname);
                GameObject.Destroy(m_SpTrans.GetChild(0).gameObject);
            }
        }

        string strMod = UnitySingleton<DataManager>.Instance.GetModelName(modelid);

        if (root != null && m_SpTrans != null)
        {
            Pool objPool = UnitySingleton<PoolManager>.Instance.GetPool("W_" + strMod);

            if (objPool == null)
            {
                // CreatePool reports failure by returning false; objPool then stays null and
                // nothing is attached. Weapon pools hold 5 objects.
                if (UnitySingleton<PoolManager>.Instance.CreatePool("W_" + strMod, strMod, AssetType.WEAPON, 5))
                {
                    while (UnitySingleton<PoolManager>.Instance.HasThisPool("W_" + strMod) == false)
                    {
                        yield return null;
                    }

                    objPool = UnitySingleton<PoolManager>.Instance.GetPool("W_" + strMod);
                }
            }

            if (objPool != null)
            {
                wp1 = objPool.GetObject();
                if (wp1 != null)
                {
                    wp1.SetActive(true);
                    // The local transform is reset so the weapon sits exactly at the bone's
                    // origin, whatever it carried from its last use.
                    wp1.transform.parent = m_SpTrans;
                    wp1.transform.localScale = Vector3.one;
                    wp1.transform.localPosition = Vector3.zero;
                    wp1.transform.localRotation = Quaternion.identity;

                    if (wp1 != null && root != null)
                    {
                        // root's parent is the holder that GetChaterModel parented the model
                        // under, and Player or ModelPos on it track the current weapon transform.
                        if (root.transform.parent.GetComponent<Player>() != null)
                        {
                            root.transform.parent.GetComponent<Player>().SetWeapon(wp1.transform);
                        }
                        if (root.transform.parent.GetComponent<ModelPos>() != null)
                        {
                            root.transform.parent.GetComponent<ModelPos>().SetWeapon(wp1.transform);
                        }
                    }
                }
            }
        }
    }


    private IEnumerator SetRoleShield(GameObject root, int modelid)
    {

        // The second-weapon references are cleared first, so they never point at the object
        // returned to the pool below if the new load fails.
        if (root != null && root.transform.parent.GetComponent<Player>() != null)
        { root.transform.parent.GetComponent<Player>().SetSmTwoWeapon(null); }
        if (root != null && root.transform.parent.GetComponent<ModelPos>() != null)
        { root.transform.parent.GetComponent<ModelPos>().SetSmWeaponTwo(null);}

        Transform m_SpTrans = null;
        GameObject wp1 = null;
        // The shield uses the Bip001_Prop2 bone and otherwise repeats the pool-return and attach
        // steps of SetRoleWeapon.
        m_SpTrans = (root.transform.Find("Bip001/Bip001_Prop2"));
        if (m_SpTrans != null && m_SpTrans.childCount > 0)
        {
            string oldpoolname = m_SpTrans.GetChild(0).gameObject.name;
            if (oldpoolname.Length > 0)
            {
                UnitySingleton<PoolManager>.Instance.BackPool(oldpoolname, m_SpTrans.GetChild(0).gameObject);
            }
            else
            {
                Helper.LogError("盾牌模型命名错误 " + oldpoolname);
                GameObject.Destroy(m_SpTrans.GetChild(0).gameObject);
            }
        }

        string strMod = UnitySingleton<DataManager>.Instance.GetModelName(modelid);

        if (root != null && m_SpTrans != null)
        {
           
            Pool objPool = UnitySingleton<PoolManager>.Instance.GetPool("W_" + strMod);

            if (objPool == null)
            {
                if (UnitySingleton<PoolManager>.Instance.CreatePool("W_" + strMod, strMod, AssetType.WEAPON, 5))
                {
                    while (UnitySingleton<PoolManager>.Instance.HasThisPool("W_" + strMod) == false)
                    {
                        yield return null;
                    }

                    objPool = UnitySingleton<PoolManager>.Instance.GetPool("W_" + strMod);
                }
            }

            if (objPool != null)
            {
                wp1 = objPool.GetObject();
                if (wp1 != null)
                {
                    wp1.SetActive(true);
                    wp1.transform.parent = m_SpTrans;
                    wp1.transform.localScale = Vector3.one;
                    wp1.transform.localPosition = Vector3.zero;
                    wp1.transform.localRotation = Quaternion.identity;

                    // Only objects whose name starts with "W_sm_" are registered with Player and
                    // ModelPos as the second weapon; any other object stays on the bone without
                    // being registered.
                    if (wp1.name.StartsWith("W_sm_"))
                    {
                        if (wp1 != null && root != null)
                        {
                            if (root.transform.parent.GetComponent<Player>() != null)
                            {
                                root.transform.parent.GetComponent<Player>().SetSmTwoWeapon(wp1.transform);
                            }
                            if (root.transform.parent.GetComponent<ModelPos>() != null)
                            {
                                root.transform.parent.GetComponent<ModelPos>().SetSmWeaponTwo(wp1.transform);
                            }
                        }
                    }
                }
            }
        }
    }

    //展示角色武器模型
    public IEnumerator ShowWeponModel(Transform root, int modelid, Vector3 round)
    {
        // Here root is the display slot itself, not a character, and its first child is the
        // previously shown weapon.
        GameObject wp1 = null;
        if (root != null && root.childCount > 0)
        {
            string oldpoolname = root.GetChild(0).gameObject.name;
            if (oldpoolname.Length > 0)
            {
                UnitySingleton<PoolManager>.Instance.BackPool(oldpoolname, root.GetChild(0).gameObject);
            }
            else
            {
                Helper.LogError("武器模型命名错误 " + oldpoolname);
                GameObject.Destroy(root.GetChild(0).gameObject);
            }
        }

        string strMod = UnitySingleton<DataManager>.Instance.GetModelName(modelid);

        if (root != null)
        {
            Pool objPool = UnitySingleton<PoolManager>.Instance.GetPool("W_" + strMod);

            if (objPool == null)
            {
                if (UnitySingleton<PoolManager>.Instance.CreatePool("W_" + strMod, strMod, AssetType.WEAPON, 5))
                {
                    while (UnitySingleton<PoolManager>.Instance.HasThisPool("W_" + strMod) == false)
                    {
                        yield return null;
                    }

                    objPool = UnitySingleton<PoolManager>.Instance.GetPool("W_" + strMod);
                }
            }

            if (objPool != null)
            {
                wp1 = objPool.GetObject();
                if (wp1 != null)
                {
                    wp1.SetActive(true);
                    wp1.transform.parent = root;
                    // Display weapons use a fixed local scale of 200 on each axis, whereas bone
                    // attachments use 1.
                    wp1.transform.localScale = new Vector3(200, 200, 200);
                    wp1.transform.localPosition = Vector3.zero;
                    wp1.transform.localRotation = Quaternion.identity;
                    // The starting orientation comes from the round angles passed in by the
                    // caller.
                    wp1.transform.localRotation = Quaternion.Euler(round.x, round.y, round.z);

                    // A pooled object may keep a TweenRotation from an earlier display, so an
                    // existing one is reused and a new one is added only when none is present.
                    TweenRotation poss = wp1.GetComponent<TweenRotation>();
                    if (poss == null)
                    {
                        wp1.AddComponent<TweenRotation>();
                        poss = wp1.GetComponent<TweenRotation>();
                    }
                    poss.from = round;
                    // The tween spins z from round.z to -360 every 3 seconds and loops; for
                    // example, round (0, 90, 0) turns the weapon one full circle around z per loop
                    // while x and y stay fixed.
                    poss.to = new Vector3(round.x, round.y, -360.0f);
                    poss.duration  = 3f;
                    poss.style  = UITweener.Style.Loop;
                }
            }
        }
    }


    //更换武器
    public void ChangeWepon(GameObject root, int Occupation, long weponid)
    {
        // A non-zero id swaps equipment through the same attach coroutines; id 0 clears the slots
        // by destroying their children instead of pooling them.
        if (weponid != 0)
        {
            GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(weponid);
            if (goods != null)
            {
                StartCoroutine(SetRoleWeapon(root, goods.Modelid));
                
                if (Occupation == 1 || Occupation == 4)
                { StartCoroutine(SetRoleShield(root, (goods.Modelid )+ 100)); }
            }
            else
            {
                Helper.LogError("武器物品不存在: " + weponid);
            }
        }
        else
        {
            Transform m_SkTrans = null;
            m_SkTrans = root.transform.Find("Bip001/Bip001_Prop1");
            if (m_SkTrans.childCount > 0)
            {
                // Destroy is deferred to the end of the frame, so childCount does not shrink
                // during this loop and each index reaches a live child.
                for (int i = 0; i < m_SkTrans.childCount; i++)
                {
                    GameObject.Destroy(m_SkTrans.GetChild(i).gameObject);
                }
            }
            if (Occupation == 1 || Occupation == 4)
            {
                Transform m_SkTransshields = null;
                m_SkTransshields = root.transform.Find("Bip001/Bip001_Prop2");
                if (m_SkTransshields.childCount > 0)
                {
                    for (int i = 0; i < m_SkTransshields.childCount; i++)
                    {
                        GameObject.Destroy(m_SkTransshields.GetChild(i).gameObject);
                    }
                }
            }

            //设置玩家武器
            if (root != null && root.transform.parent.GetComponent<Player>() != null)
            {
                root.transform.parent.GetComponent<Player>().SetWeapon(null);
            }

        }
    }


    /// <summary>
    /// Each listed opp value and the default case all resolve to the same Bip001_Prop1 bone.
    /// </summary>
    public void RemoveWepon(Transform role, int opp)
    {
        Transform m_SpTrans = null;
        m_SpTrans = (role.Find("Bip001/Bip001_Prop1"));
        if (role != null)
        {
            Transform child;
            switch (opp)
            {
                case 1://刀
                    m_SpTrans = (role.Find("Bip001/Bip001_Prop1"));
                    break;
                case 2:// 枪
                    m_SpTrans = (role.Find("Bip001/Bip001_Prop1"));
                    break;
                case 3:// 拳套
                    m_SpTrans = (role.Find("Bip001/Bip001_Prop1"));
                    break;
                case 5:// 拳套剑
                    m_SpTrans = (role.Find("Bip001/Bip001_Prop1"));
                    break;
                case 4://权杖
                    m_SpTrans = (role.Find("Bip001/Bip001_Prop1"));
                    break;
                default:
                    break;
            }
            // A child is removed only when the bone holds exactly one child; with zero or several
            // children, nothing changes.
            if (m_SpTrans != null && m_SpTrans.childCount == 1)
            {
                child = m_SpTrans.GetChild(0);
                if (child != null)
                {
                    GameObject.Destroy(child.gameObject);
                    // Destroy takes effect later, so DetachChildren unparents the child at once
                    // and the slot reads as empty for the rest of this frame.
                    m_SpTrans.DetachChildren();
                }
            }
        }
    }


    public void ShowLight(Transform playtran, int type, int lv)
    {
        if (type == 1)//成就
        {
        }
    }


    
}
