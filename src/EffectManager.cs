/*
 * Plays pooled visual effects from a config table and tracks each live one under a local integer
 * index. Init starts LoadEffect, which downloads the effect config bundle and fills the ID-to-name
 * and ID-to-info maps and pre-sized pools; every play coroutine needs those maps, and they stay
 * null until the download finishes. Each PlayerEffect variant resolves the config ID to a pool
 * name, waits until that pool exists, takes an object from it, configures it, and hands it to
 * _PlayEffect, which stores it in curPlayEffect and may queue it for Update to start after a
 * delay. Server-driven effects add a second map from a server id to that local index, and
 * DestroyEffectInIndex skips effects that map owns, so those are removed through
 * DestoryServerEffect. UI effects are instantiated directly and are not tracked here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectManager : UnitySingleton<EffectManager>, IManager
{
    /// <summary>
    /// Live effects keyed by the local index handed out by _PlayEffect; this is the key callers
    /// pass back to DestroyEffectInIndex.
    /// </summary>
    Dictionary<int, Effect> curPlayEffect;

    /// <summary>
    /// Config ID to effect name, which is also the pool name and asset name; filled only once
    /// LoadEffect has finished.
    /// </summary>
    Dictionary<int, string> effectDatas;
    /// <summary>
    /// Config ID to the full config entry, filled alongside effectDatas.
    /// </summary>
    Dictionary<int, EffectInfo> effectInfo;
    /// <summary>
    /// Server effect id to the local index in curPlayEffect; lookups by local index scan its values
    /// linearly.
    /// </summary>
    Dictionary<long, int> ServerEffect;

    /// <summary>
    /// Next local index to hand out; it only increases after Init, so indices are not reused while
    /// the manager lives.
    /// </summary>
    int effectIndex;

    /// <summary>
    /// Effects registered with a positive delay, counted down each frame by Update.
    /// </summary>
    List<DelayEffectList> delayList;

    /// <summary>
    /// Guards Update until Init has created the collections.
    /// </summary>
    bool bInit = false;
    // Use this for initialization
    public bool Init()
    {
        bInit = true;
        // The coroutine runs up to its first yield before the lines below execute, so the config
        // maps are still null when Init returns.
        StartCoroutine(LoadEffect());
        effectIndex = 0;

        curPlayEffect = new Dictionary<int, Effect>();
        delayList = new List<DelayEffectList>();
        ServerEffect = new Dictionary<long, int>();

        return true;
    }
    public void Loop()
    {

    }

    public void RemoveAll()
    {
        // The dictionary enumerator is boxed and read through the non-generic interface, so each
        // Value is an object cast back to Effect.
        var effectObj = (IDictionaryEnumerator)curPlayEffect.GetEnumerator();
        // An exception from any DestroyEffect is logged and skips both Clear calls; delayList is
        // not cleared here.
        try
        {
            while (effectObj.MoveNext())
            {
                var tempObj = (Effect)effectObj.Value;
                tempObj.DestroyEffect();
            }
            curPlayEffect.Clear();
            ServerEffect.Clear();
        }
        catch (System.Exception ex)
        {
            Helper.LogError("进入了死循环  "+ex.Message);
        }
    }
    /// <summary>
    /// Returns true when the index is still tracked, that is, when the effect is still live.
    /// </summary>
    public bool EffectIsNull(int eindex)
    {
        if (curPlayEffect.ContainsKey(eindex))
            return true;
        return false;
    }
    public void DestroyEffectInIndex(int eindex)
    {
        try
        {
            // Effects owned by a server id are left alone here; they are removed through
            // DestoryServerEffect.
            if (curPlayEffect.ContainsKey(eindex)&&!bInServerEffect(eindex))
            {
                if (null != curPlayEffect[eindex])
                    curPlayEffect[eindex].DestroyEffect();

                curPlayEffect.Remove(eindex);
                RemoveServerEffect(eindex);
            }

        }
        catch (System.Exception ex)
        {
            Helper.LogException(ex);
        }
    }
    IEnumerator LoadEffect()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_effectconfig");
        WWW _www = new WWW(url);
        yield return _www;
        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }

        // The bundle must hold a TextAsset named effectconfig; it is parsed into EffectConfig
        // before the bundle is unloaded with false, which keeps the loaded text asset.
        var config = MyXML.LoadXml<EffectConfig>(_www.assetBundle.LoadAsset("effectconfig") as TextAsset);
        _www.assetBundle.Unload(false);
        _www = null;

        effectInfo = new Dictionary<int, EffectInfo>();
        effectDatas = new Dictionary<int, string>();
        for (int i = 0; i < config.effectinfo.Count; i++)
        {
            // Dictionary.Add throws on a repeated ID, which ends the coroutine and leaves the
            // remaining entries unloaded.
            effectDatas.Add(config.effectinfo[i].ID, config.effectinfo[i].Name);
            effectInfo.Add(config.effectinfo[i].ID, config.effectinfo[i]);

            // Entries with a positive InitNum get their pool created up front with that many
            // objects; the rest are pooled on first play with a size of 2.
            if (config.effectinfo[i].InitNum > 0)
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(config.effectinfo[i].Name, config.effectinfo[i].Name, AssetType.Effect, config.effectinfo[i].InitNum, false);
            }
        }

    }

    public string GetEffectNameByID(int ID)
    {
        string name = string.Empty;
        if (effectDatas.ContainsKey(ID))
        {
            return effectDatas[ID];

        }
        return name;
    }

    public EffectInfo GetEffectInfoByID(int effectID)
    {
        if (effectInfo.ContainsKey(effectID))
        {
            return effectInfo[effectID];

        }
        return null;
    }


    public Effect GetEffects(string name)
    {
        // Returns null when no pool exists for the name; the play coroutines wait for the pool
        // first, so they always reach GetObject.
        Pool objlist = UnitySingleton<PoolManager>.Instance.GetPool(name);
        if (null == objlist)
            return null;

        GameObject obj = objlist.GetObject();
        // Detaching from any previous parent makes the later transform settings start from world
        // space.
        obj.transform.parent = null;
        obj.SetActive(true);
        Effect ef = obj.GetComponent<Effect>();

        if (ef == null)
            ef = obj.AddComponent<Effect>();

        return ef;
    }
    int _PlayEffect(Effect obj, float DelayTime)
    {
        // The effect's own index was set from effectIndex by the caller with no yield in between,
        // so it matches this key.
        curPlayEffect[effectIndex] = obj;

        if (DelayTime > 0)
        {
            // A delayed effect stays hidden until Update calls goStart on it.
            obj.gameObject.SetActive(false);

            var dl = new DelayEffectList();
            dl.index = effectIndex;
            dl.delayTime = DelayTime;
            delayList.Add(dl);
        }
        // Post-increment: with effectIndex at 5 this returns 5 and leaves the field at 6.
        return effectIndex++;
    }
    public IEnumerator PlayerEffect(int effectID, Vector3 Point, float lastT, bool loop,
    Quaternion quat, string sound, float DelayTime, float fScale)
    {
        string EffectName = GetEffectNameByID(effectID);
        // An unknown ID yields string.Empty from GetEffectNameByID, so nothing is played.
        if (EffectName.Equals(string.Empty))
        {
            Helper.LogError("no Effect in ID: "+effectID);
            yield break;
        }
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
        {
            // The pool is created asynchronously; after one frame the loop below keeps waiting
            // each frame until the pool is registered.
            UnitySingleton<PoolManager>.Instance.CreatePool(EffectName, EffectName, AssetType.Effect, 2, true);
            yield return 1;
        }
        while(!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
            yield return 1;

        Effect obj = GetEffects(EffectName);
        
        // The index passed here is the one _PlayEffect will store the effect under.
        obj.SetEffectData(effectID, Point, effectIndex, lastT, loop);
        obj.transform.localRotation = quat;
        obj.transform.localScale = Vector3.one * fScale;

        // The sound is only played when a name is given.
        if (!string.IsNullOrEmpty(sound))
            UnitySingleton<SoundManager>.Instance.PlaySoundForce(sound, false);

        _PlayEffect(obj, DelayTime);
    }
    /// <summary>
    /// Each server id is played at most once; a repeat id while the first is still mapped is
    /// ignored. Here the parameter effectIndex is the config id; the effect's own index is the
    /// field counter, as in _PlayEffect.
    /// </summary>
    public IEnumerator PlayerServerEffect(long effectID,int transferID,int effectIndex, Vector3 Point, float lastT, bool loop,  Quaternion quat, string sound, float DelayTime, float fScale,bool bTran)
    {
        if (!ServerEffect.ContainsKey(effectID))
        {
            string EffectName = GetEffectNameByID(effectIndex);
            if (EffectName.Equals(string.Empty))
            {
                Helper.LogError("no Effect in ID: "+effectIndex);
                yield break;
            }
            if (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
            {
                UnitySingleton<PoolManager>.Instance.CreatePool(EffectName, EffectName, AssetType.Effect, 2, true);
                yield return 1;
            }
            while (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
                yield return 1;

            Effect obj = GetEffects(EffectName);

            obj.SetEffectData(effectIndex, Point, this.effectIndex, lastT, loop);
            obj.transform.localRotation = quat;
            obj.transform.localScale = Vector3.one * fScale;

			// A transfer effect gets a 1.5-unit trigger box and a Transmit component carrying both
			// ids; existing components on the pooled object are reused.
			if(bTran){
				BoxCollider collider = obj.gameObject.GetComponent<BoxCollider>();
				if(collider==null){
					collider = obj.gameObject.AddComponent<BoxCollider>();
				}
				if(collider!=null){
					collider.isTrigger = true;
					collider.size = new Vector3(1.5f,1.5f,1.5f);
				}
				Transmit tran = obj.gameObject.GetComponent<Transmit>();
				if(tran==null){
					tran = obj.gameObject.AddComponent<Transmit>();
				}
				if(tran!=null){
					tran.SetTrasnMitID(effectID,transferID);
				}
			}

            // Records which local index this server id owns, which makes DestroyEffectInIndex skip
            // it.
            ServerEffect[effectID] =  _PlayEffect(obj, DelayTime);
        }
    }
    public void DestoryServerEffect(long effectID)
    {
        if (ServerEffect.ContainsKey(effectID))
        {
            try
            {
                // The mapping is only dropped when the tracked effect is found in curPlayEffect.
                if (curPlayEffect.ContainsKey(ServerEffect[effectID]))
                {
                    if (null != curPlayEffect[ServerEffect[effectID]])
                        curPlayEffect[ServerEffect[effectID]].DestroyEffect();
                    curPlayEffect.Remove(ServerEffect[effectID]);
                    // Removes the mapping by its local index value, which ends up deleting this
                    // same server id.
                    RemoveServerEffect(ServerEffect[effectID]);
                }
            }
            catch (System.Exception ex)
            {
                Helper.LogException(ex);
            }
        }
    }
    public void RemoveServerEffect(int effectid)
    {
        try
        {
            // Finds the server id by value; the break right after Remove is needed because
            // continuing a foreach over a modified dictionary throws.
            foreach (long i in ServerEffect.Keys)
            {
                if (ServerEffect[i] == effectid)
                {
                    ServerEffect.Remove(i);
                    break;
                }
            }
        }
        catch (System.Exception eff)
        {
            Helper.LogError("删除服务器特效出错 "+eff.ToString());
        }

    }
    /// <summary>
    /// Linear reverse lookup: true when any server id maps to this local index.
    /// </summary>
    bool bInServerEffect(int effectid)
    {
        try
        {
            foreach (long i in ServerEffect.Keys)
            {
                if (ServerEffect[i] == effectid)
                {
                    return true;
                }
            }

        }
        catch (System.Exception eff)
        {
            Helper.LogError("服务器特效出错 " + eff.ToString());
        }
        return false;
    }

    public void PlayServerEffect(long EffectID, int transferID, int effectindex, Vector3 Point, float lastTime, float delay, bool bloop = true, bool bTran = false)
    {
        // Server effects always use identity rotation, no sound and scale 1.
        StartCoroutine(PlayerServerEffect(EffectID, transferID, effectindex, Point, lastTime, bloop, Quaternion.identity, string.Empty, delay, 1, bTran));
    }
    public void PlaySimplePoint(int EffectID, Vector3 Point, float lastT, bool loop)
    {
        // The PlaySimplePoint overloads start at once with no sound; those taking a rotation treat
        // it as a look direction through LookRotation.
        StartCoroutine(PlayerEffect(EffectID, Point, lastT, loop, Quaternion.identity, string.Empty, 0f, 1f));
    }
    public void PlaySimplePoint(int EffectID, Vector3 Point, Vector3 rotation, float lastT, bool loop)
    {
        StartCoroutine(PlayerEffect(EffectID, Point, lastT, loop, Quaternion.LookRotation(rotation), string.Empty, 0f, 1f));
    }
    public void PlaySimplePoint(int EffectID, Vector3 Point, float lastT, bool loop,float fScale)
    {
        StartCoroutine(PlayerEffect(EffectID, Point, lastT, loop, Quaternion.identity, string.Empty, 0f, fScale));
    }
    public void PlaySimplePoint(int EffectID, Vector3 Point, Vector3 rotation, float lastT, bool loop, float fScale)
    {
        StartCoroutine(PlayerEffect(EffectID, Point, lastT, loop, Quaternion.LookRotation(rotation), string.Empty, 0f, fScale));
    }
    /// <summary>
    /// Directional variant: the effect starts at the given transform and is given a direction,
    /// speed and distance.
    /// </summary>
    public IEnumerator PlayerEffect(int effectID, Transform myPos, Vector3 dirction,
    float fLastTime, bool loop, float fspeed, float distance, Quaternion quat, string sound, float DelayTime, float fScale)
    {
        string EffectName = GetEffectNameByID(effectID);
        if (EffectName.Equals(string.Empty))
        {
            Helper.LogError("no Effect in ID: "+effectID);
            yield break;
        }
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
        {
            UnitySingleton<PoolManager>.Instance.CreatePool(EffectName, EffectName, AssetType.Effect, 2, true);
            yield return 1;
        }
        while (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
            yield return 1;

        Effect obj = GetEffects(EffectName);


        obj.SetEffectData(effectID, myPos.transform, dirction, effectIndex, fLastTime, loop, fspeed, distance);
        obj.transform.localRotation = quat;
        obj.transform.localScale = Vector3.one * fScale;

        UnitySingleton<SoundManager>.Instance.PlaySoundForce(sound, false);

        _PlayEffect(obj, DelayTime);
    }
    public void PlayerSimpleDirction(int effectID, Transform myPos, Vector3 dirction, float fLastTime, bool loop, float fspeed, float distance)
    {
        // Same as the coroutine above with identity rotation, no sound, no delay and scale 1.
        StartCoroutine(PlayerEffect(effectID, myPos, dirction, fLastTime, loop, fspeed, distance, Quaternion.identity, string.Empty, 0f, 1));
    }
    public void PlayerSimpleDirction(int effectID, Transform myPos, Vector3 dirction, float fLastTime, bool loop, float fspeed, float distance, float fScale)
    {
        StartCoroutine(PlayerEffect(effectID, myPos, dirction, fLastTime, loop, fspeed, distance, Quaternion.identity, string.Empty, 0f, fScale));
    }
    #region Role特效

    /// <summary>
    /// Role variant: binds the effect to a role's bind point and then registers the resulting index
    /// with the role or UI according to useType.
    /// </summary>
    public IEnumerator PlayerEffect(int effectID, Transform myPos,
         float LastT, bool loop,  Quaternion quat, string sound, float DelayTime, Role rol, int useType, long buffID, float fScale)
    {
        string EffectName = GetEffectNameByID(effectID);
        if (EffectName.Equals(string.Empty))
        {
            Helper.LogError("no Effect in ID: "+effectID);
            yield break;
        }
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
        {
            UnitySingleton<PoolManager>.Instance.CreatePool(EffectName, EffectName, AssetType.Effect, 2, true);
            yield return 1;
        }
        while (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
            yield return 1;

        Effect obj = GetEffects(EffectName);


        obj.SetEffectData(effectID, myPos.transform, effectIndex, LastT, loop);
        obj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        obj.transform.localScale = Vector3.one * fScale;

        UnitySingleton<SoundManager>.Instance.PlaySoundForce(sound, false);

        int eID = _PlayEffect(obj, DelayTime);

        if(eID == -1)
            yield break;

        // Any other useType, including the default 0, leaves the effect tracked only in
        // curPlayEffect.
        switch (useType)
        {
            case 1://怪物脚底特效或者怪物移动时特效
                rol.AddToEffectList(eID);
                break;
            case 2://技能特效
                UnitySingleton<UIManager>.Instance.SetSelectEffect(eID);
                break;
            case 3://BUFF特效
                rol.AddBuffEffectIndex(buffID, eID);
                break;
            case 4://死亡特效
                rol.AddToEffectList(eID);
                rol.mxEffectIndex = eID;
                break;
        }
    }
    public void PlaySimpleOnRole(int effectID, Role rol, int bindPos, float LastT, bool loop, int useType, long buffID)
    {
        // When other effects are hidden by setting or the role's model is hidden, only the main
        // player still gets the effect.
        if (LocalSetting.SysSetting.HideOtherEffect || !rol.bShowModel)
        {
            if (!UnitySingleton<PlayerManager>.Instance.IsMainPlayer(rol.ID))
            {
                return;
            }
        }

        // Role effects start at once with no sound and default scale 1.
        StartCoroutine(PlayerEffect(effectID, rol.GetBindPos(bindPos), LastT, loop, Quaternion.identity, string.Empty, 0f, rol, useType, buffID, 1f));
    }
    public void PlaySimpleOnRole(int effectID, Role rol, int bindPos, float LastT, bool loop, int useType, long buffID, float fScale)
    {
        if (LocalSetting.SysSetting.HideOtherEffect || !rol.bShowModel)
        {
            if (!UnitySingleton<PlayerManager>.Instance.IsMainPlayer(rol.ID))
            {
                return;
            }
        }

        StartCoroutine(PlayerEffect(effectID, rol.GetBindPos(bindPos), LastT, loop, Quaternion.identity, string.Empty, 0f, rol, useType, buffID, fScale));
    }

    /// <summary>
    /// Defaults play a 10-second, non-looping effect that registers with nothing on the role.
    /// </summary>
    public void PlaySimpleOnRole(int effectID, Role rol, int bindPos, float LastT = 10f, bool loop = false, int useType = 0)
    {
        if (LocalSetting.SysSetting.HideOtherEffect || !rol.bShowModel)
        {
            if (!UnitySingleton<PlayerManager>.Instance.IsMainPlayer(rol.ID))
            {
                return ;
            }
        }

        StartCoroutine(PlayerEffect(effectID, rol.GetBindPos(bindPos), LastT, loop, Quaternion.identity, string.Empty, 0f, rol, useType, 0, 1f));
    }
    public void PlaySimpleOnRole(int effectID, Role rol, int bindPos, float LastT, bool loop, int useType,bool display)
    {
        // Passing display as true shows the effect even when hiding would otherwise suppress it
        // for a non-main player.
        if (((LocalSetting.SysSetting.HideOtherEffect || !rol.bShowModel) && !UnitySingleton<PlayerManager>.Instance.IsMainPlayer(rol.ID) && !display)||rol==null)
        {
            return;
        }

        StartCoroutine(PlayerEffect(effectID, rol.GetBindPos(bindPos), LastT, loop, Quaternion.identity, string.Empty, 0f, rol, useType, 0, 1f));
    }
    public void PlaySimpleOnRole(int effectID, Role rol, int bindPos, float LastT, bool loop, int useType, float fScale)
    {
        if (LocalSetting.SysSetting.HideOtherEffect || !rol.bShowModel)
        {
            if (!UnitySingleton<PlayerManager>.Instance.IsMainPlayer(rol.ID))
            {
                return;
            }
        }

        StartCoroutine(PlayerEffect(effectID, rol.GetBindPos(bindPos), LastT, loop, Quaternion.identity, string.Empty, 0f, rol, useType, 0, fScale));
    }

    /// <summary>
    /// Same display override as above, with a custom scale.
    /// </summary>
    public void PlaySimpleOnRole(int effectID, Role rol, int bindPos, float LastT, bool loop, int useType, bool display,float fScale)
    {
        if ((LocalSetting.SysSetting.HideOtherEffect || !rol.bShowModel) && !UnitySingleton<PlayerManager>.Instance.IsMainPlayer(rol.ID) && !display)
        {
            return;
        }

        StartCoroutine(PlayerEffect(effectID, rol.GetBindPos(bindPos), LastT, loop, Quaternion.identity, string.Empty, 0f, rol, useType, 0, fScale));
    }
    #endregion

    #region follow

    /// <summary>
    /// Follow variant: the effect is given both a start transform and a target transform, plus
    /// speed and distance.
    /// </summary>
    public IEnumerator PlayerEffect(int effectID, Transform myPos, Transform targetPos,
    float fLastTime, bool loop, float fspeed, float distance, Quaternion quat, string sound, float DelayTime, float fScale)
    {
        string EffectName = GetEffectNameByID(effectID);
        if (EffectName.Equals(string.Empty))
        {
            Helper.LogError("no Effect in ID: "+effectID);
            yield break;
        }
        if (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
        {
            UnitySingleton<PoolManager>.Instance.CreatePool(EffectName, EffectName, AssetType.Effect, 2, true);
            yield return 1;
        }
        while (!UnitySingleton<PoolManager>.Instance.HasThisPool(EffectName))
            yield return 1;

        Effect effect = GetEffects(EffectName);


        effect.SetEffectData(effectID, myPos, targetPos, effectIndex, fLastTime, loop, fspeed, distance);
        effect.transform.localRotation = quat;
        effect.transform.localScale = Vector3.one * fScale;

        UnitySingleton<SoundManager>.Instance.PlaySoundForce(sound, false);

        _PlayEffect(effect, DelayTime);
    }
    public void PlaySimpleFollow(int effectID, Transform myPos, Transform targetPos, float fLastTime, bool loop, float fspeed, float distance)
    {
        // Identity rotation, no sound, no delay, scale 1.
        StartCoroutine(PlayerEffect(effectID, myPos, targetPos, fLastTime, loop, fspeed, distance, Quaternion.identity, string.Empty, 0f, 1));
    }
    public void PlaySimpleFollow(int effectID, Transform myPos, Transform targetPos, float fLastTime, bool loop, float fspeed, float distance, float fScale)
    {
        StartCoroutine(PlayerEffect(effectID, myPos, targetPos, fLastTime, loop, fspeed, distance, Quaternion.identity, string.Empty, 0f, fScale));
    }
    #endregion

    #region UIEffect

    /// <summary>
    /// UI effects bypass the pool and curPlayEffect, so RemoveAll and the destroy methods never
    /// touch them.
    /// </summary>
    public IEnumerator LoadUIEffect(string effectName, Transform parent)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(effectName, AssetType.Effect));
        // The asset is instantiated before Unload is called, so the new instance stays in the
        // scene.
        GameObject effectobj = (GameObject)Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(effectName, AssetType.Effect));
        effectobj.transform.parent = parent;
        effectobj.transform.localPosition = new Vector3(0, 0, 0);
        effectobj.transform.localScale = Vector3.one;
        effectobj.SetActive(true);

        UnitySingleton<AssetManager>.Instance.Unload(effectName, AssetType.Effect);
    }
    /// <summary>
    /// Same loading steps as the overload above, but the new instance is left inactive.
    /// </summary>
    public IEnumerator LoadUIEffect(string effectName, Transform parent,GameObject obj)
    {
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(effectName, AssetType.Effect));
        obj = (GameObject)Instantiate(UnitySingleton<AssetManager>.Instance.GetResource(effectName, AssetType.Effect));
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);

        UnitySingleton<AssetManager>.Instance.Unload(effectName, AssetType.Effect);
    }
    #endregion
    // Update is called once per frame
    void Update()
    {
        // Nothing runs until Init has been called.
        if (!bInit || delayList == null)
            return;
        if (delayList.Count != 0)
        {
            for (int i = 0; i < delayList.Count; i++)
            {
                // Countdown trace: with a delay of 0.1 and 0.04-second frames the value goes 0.1,
                // 0.06, 0.02, -0.02, and the effect starts on the fourth Update.
                if (delayList[i].delayTime <= 0)
                {
                    // An effect destroyed while waiting is gone from curPlayEffect, so its entry
                    // is dropped without starting.
                    if (curPlayEffect.ContainsKey(delayList[i].index) && curPlayEffect[delayList[i].index] != null)
                        curPlayEffect[delayList[i].index].goStart();
                    delayList.RemoveAt(i);
                }
                else
                    delayList[i].delayTime -= Time.deltaTime;

            }

        }
    }
}
