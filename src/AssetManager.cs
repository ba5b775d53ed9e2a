/*
 * Tracks Android asset bundles in memory by a lowercase name with a type prefix. Down fetches a
 * bundle over WWW from a URL that GetUrl builds from the registered location, and stores it in the
 * resources table. GetResource, GetMaterial and GetAudioClip read from that table. Unload and
 * Clear drop entries, either at once or after a timed countdown run by Update. Init must run
 * first, because it creates the table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AssetManager : UnitySingleton<AssetManager>, IManager

{
    /// <summary>
    /// Platform subfolder added to every root path below.
    /// </summary>
    public static string TargetPath
    {
        get { return "Android/"; }
    }
    public static string AssetRootPath
    {
        get
        {
            string str = string.Empty;
            {
                str = Application.streamingAssetsPath + "/" + TargetPath;
            }
            return str;
        }
    }
    static string GetSDCardPath(string name)
    {
        string str = string.Empty;
        {
            str = "file:///mnt/sdcard/" + TargetPath + name;
        }
        return str;
    }
    public static string PersistentRootPath
    {
        get
        {
            string str = "c:/";
            {
                str = "file://" + Application.persistentDataPath + "/" + TargetPath;
            }
            return str;
        }
    }
    public static string SaveRootPath
    {
        get
        {
            string str = "c:/";
            {
                str = Application.persistentDataPath + "/" + TargetPath;
            }
            return str;
        }
    }


    class DelAsset
    {
        public float _time;
        public string _asset = string.Empty;
        public DelAsset(string ass, float time)
        {
            _asset = ass;
            _time = time;
        }
    }
    /// <summary>
    /// Keys come from GetTypeName; values are WWW objects, or Material instances for materials.
    /// </summary>
    Hashtable resources;
    /// <summary>
    /// Seconds left before each pending delayed unload; DelName keeps the list of names that Update
    /// walks through.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, float> DelTime = new System.Collections.Generic.Dictionary<string, float>();
    private System.Collections.Generic.List<string> DelName = new System.Collections.Generic.List<string>();
    string s = string.Empty;
    /// <summary>
    /// Keyed by lowercase name without ".unity3d"; the Pos of each entry picks the root folder in
    /// GetUrl.
    /// </summary>
    Dictionary<string, AssetsData> AssetsInfo = new Dictionary<string, AssetsData>();
    /// <summary>
    /// Names whose download is in progress, so a second Down call waits instead of starting another
    /// request.
    /// </summary>
    Hashtable Downlist = new Hashtable();
    bool downBasic = false;
    bool downloadedBasic = false;
    /// <summary>
    /// Material keys that ClearMaterial drops from resources.
    /// </summary>
    private List<string> delOnChangeScene = new List<string>();

    void Update()
    {
        UpdateUnload();
    }

    /// <summary>
    /// Each frame subtracts the frame time from each pending entry and unloads it once the time
    /// drops below zero; names with no timer are dropped from the list.
    /// </summary>
    void UpdateUnload()
    {
        for (int i = 0; i < DelName.Count; i++)
        {
            s = DelName[i];
            if (DelTime.ContainsKey(s))
            {
                DelTime[s] -= Time.deltaTime;
                if (DelTime[s] < 0)
                {
                    Unload(s);
                    DelTime.Remove(s);
                    DelName.RemoveAt(i);
                }
            }
            else
            {
                DelName.RemoveAt(i);
            }
        }
    }
    /// <summary>
    /// Scheduling the same name again resets its countdown instead of adding a second entry. For
    /// example, Clear("Hero", AssetType.Model, 2) makes the key "res_model_hero" unload after about
    /// 2 seconds.
    /// </summary>
    public void Clear(string _name, AssetType _type, float time)
    {
        _name = _name.ToLower();
        string name = GetTypeName(_name, _type);
        if (DelTime.ContainsKey(name))
        {
            DelTime[name] = time;
        }
        else
        {
            DelTime[name] = time;
            DelName.Add(name);
        }
    }
    /// <summary>
    /// Unloads at once, with no countdown.
    /// </summary>
    public void Clear(string _name, AssetType _type)
    {
        _name = _name.ToLower();
        Unload(_name, _type);
    }

    public void Unload(string _name, AssetType _type)
    {
        _name = GetTypeName(_name, _type);
        Unload(_name);
    }

    /// <summary>
    /// Unloads a WWW bundle with false, so objects already loaded from it stay alive; Material
    /// entries have no bundle and are only removed. A missing key is logged, not thrown.
    /// </summary>
    private void Unload(string asset)
    {
        if (resources.ContainsKey(asset))
        {
            if (resources[asset] == null)
            {
                resources.Remove(asset);
                return;
            }
            if (resources[asset] is WWW && ((WWW)resources[asset]).assetBundle != null)
            {
                ((WWW)resources[asset]).assetBundle.Unload(false);
            }
            resources[asset] = null;
            resources.Remove(asset);
        }
        else
        {
            Helper.LogError("Not Found This AssetBundle: " + asset);
        }
    }

    /// <summary>
    /// Lowercases the name and strips ".unity3d", so "UI_Main.unity3d" is stored as "ui_main".
    /// </summary>
    public void SetAssetsInfo(string _name, AssetsData data)
    {
        _name = _name.ToLower();
        if (_name.EndsWith(".unity3d"))
        {
            _name = _name.Replace(".unity3d", string.Empty);
        }
        AssetsInfo[_name] = data;
    }
    public void SetAssetsInfo(AssetsData data)
    {
        SetAssetsInfo(data.Name, data);
    }
    /// <summary>
    /// The table is searched by the prefixed key, but LoadAsset gets the name exactly as passed. A
    /// missing bundle or asset gives a new empty GameObject instead of null.
    /// </summary>
    public UnityEngine.Object GetResource(string _name, AssetType _type)
    {
        string format = _name;

        _name = GetTypeName(_name, _type);
        UnityEngine.Object result = new UnityEngine.Object();
        if (resources.ContainsKey(_name))
        {
            result = ((WWW)resources[_name]).assetBundle.LoadAsset(format);

            if (result == null)
            {
                Helper.LogError("资源为空: " + _name);
                result = new UnityEngine.GameObject();
            }
        }
        else
        {
            result = new UnityEngine.GameObject();
            Helper.LogError("not found this asset: " + _name);
        }
        return result;
    }

    public UnityEngine.Material GetMaterial(string _name)
    {
        _name = GetTypeName(_name, AssetType.Material);
        if (resources.ContainsKey(_name))
        {
            return resources[_name] as Material;
        }
        else
        {
            Helper.LogError("NOT FOUND THIS Material: " + _name);
            return null;
        }
    }

    /// <summary>
    /// Searches AssetsInfo by the prefixed, lowercased name, so only entries registered under that
    /// form are found; returns null otherwise.
    /// </summary>
    public List<NeedMaterials> GetMaterials(string _name, AssetType _type)
    {
        _name = GetTypeName(_name, _type).ToLower();
        if (AssetsInfo.ContainsKey(_name))
        {
            return AssetsInfo[_name].GetNeedMaterials();
        }
        else
        {
            Helper.LogError("Not found this asset with Material:" + _name);
            return null;
        }
    }

    /// <summary>
    /// Drops only the references: a material's bundle was already unloaded when Down stored it.
    /// </summary>
    public void ClearMaterial()
    {
        for (int i = 0; i < delOnChangeScene.Count; i++)
        {
            if (resources.ContainsKey(delOnChangeScene[i]))
            {
                resources[delOnChangeScene[i]] = null;
                resources.Remove(delOnChangeScene[i]);
            }
        }
        delOnChangeScene.Clear();
    }

    public void AddMaterialToDel(string mat)
    {
        mat = GetTypeName(mat, AssetType.Material);
        delOnChangeScene.Add(mat);
    }

    public UnityEngine.AudioClip GetAudioClip(string _name)
    {
        _name = GetTypeName(_name, AssetType.Sound);
        if (resources.ContainsKey(_name))
        {
            return ((WWW)resources[_name]).GetAudioClip(true, false, AudioType.MPEG);
        }
        else
        {
            Helper.LogError("NOT FOUND THIS Sound: " + _name);
            return null;
        }
    }

    /// <summary>
    /// Yields once and loads nothing.
    /// </summary>
    public System.Collections.IEnumerator LoadBasic(string _name)
    {
        yield return 1;
    }
    /// <summary>
    /// Coroutine that ends early if the key is already loaded. If another download of the same key
    /// is running, it checks every 0.1 s, 20 times, and then stops after about 2 s even if nothing
    /// arrived. On a request error it only logs, and the key is already off Downlist, so a later
    /// call tries again.
    /// </summary>
    public System.Collections.IEnumerator Down(string _name, AssetType _type)
    {
        _name = GetTypeName(_name, _type);
        if (resources.ContainsKey(_name))
        {
            yield break;
        }
        if (Downlist.ContainsKey(_name))
        {
            for (int i = 0; i < 20; i++)
            {
                if (resources.ContainsKey(_name))
                {
                    yield break;
                }
                yield return new WaitForSeconds(0.1f);
            }
            yield break;
        }
        Downlist.Add(_name, 0);
        string url = GetUrl(_name);
        WWW _www = new WWW(url);
        yield return _www;
        Downlist.Remove(_name);
        if (_www.error != null)
        {
            Helper.LogError("Error: " + _www.error + "\nThis url is " + url);
            yield break;
        }
        // Hashtable.Add throws on a duplicate key, so an entry already present is left as it is.
        if (!resources.ContainsKey(_name))
        {
            if (_type == AssetType.Material)
            {
                // Only the material object is kept; unloading with false frees the bundle but
                // keeps that material.
                resources.Add(_name, _www.assetBundle.mainAsset as Material);//加载材质并且释放Bundle内存
                _www.assetBundle.Unload(false);
            }
            else
            {
                resources.Add(_name, _www);
            }
        }
        _www = null;
        yield return 1;
    }

    /// <summary>
    /// A non-empty root wins. Otherwise the AssetsInfo entry picks the folder, and unknown names
    /// use the streaming-assets folder. For example, a null root and an unregistered "res_ui_main"
    /// give the streaming-assets path plus "/Android/res_ui_main.unity3d".
    /// </summary>
    public string GetUrl(string root, string _name)
    {
        string result = string.Empty;
        _name = _name.Replace(".unity3d", string.Empty);
        _name = _name.ToLower();
        if (!string.IsNullOrEmpty(root))
        {
            result = root + _name;
        }
        else if (AssetsInfo.ContainsKey(_name))
        {
            switch ((AssetPath)AssetsInfo[_name].Pos)
            {
                case AssetPath.StreamingPath:
                    result = AssetRootPath + _name;
                    break;
                case AssetPath.PersistentPath:
                    result = PersistentRootPath + _name;
                    break;
                case AssetPath.SDCardPath:
                    // The SD-card folder plus the name, followed by ".unity3d".
                    result = GetSDCardPath(_name);
                    break;
                default:
                    result = AssetRootPath + _name;
                    Helper.LogError(string.Format("Not found this file's [{0}] in pos [{1}]",
                        _name, AssetsInfo[_name].Pos));
                    break;
            }
        }
        else
        {
            result = AssetRootPath + _name;
        }
        // Every result ends in ".unity3d", whichever branch ran.
        result += ".unity3d";
        return result;
    }

    /// <summary>
    /// Lowercases the name, then adds the type prefix, so ("Sword", Weapon) gives
    /// "res_weapon_sword" and an unlisted type gives just the lowercased name. Some prefixes keep
    /// capital letters, such as "res_baseObj_".
    /// </summary>
    public static string GetTypeName(string name, AssetType _type)
    {
        name = name.ToLower();
        string _tname = string.Empty;
        switch (_type)
        {
            case AssetType.Animator:
                _tname = "res_animationController_";
                break;
            case AssetType.Drop:
                _tname = "res_drops_";
                break;
            case AssetType.Monster:
                _tname = "res_monsters_";
                break;
            case AssetType.Texture:
                _tname = "res_texture_";
                break;
            case AssetType.UI:
                _tname = "res_ui_";
                break;
            case AssetType.Weapon:
                _tname = "res_weapon_";
                break;
            case AssetType.Effect:
                _tname = "res_effect_";
                break;
            case AssetType.BaseObject:
                _tname = "res_baseObj_";
                break;
            case AssetType.Sound:
                _tname = "res_sound_";
                break;
            case AssetType.Necessary:
                _tname = "res_depen_";
                break;
            case AssetType.Material:
                _tname = "res_mat_";
                break;
            case AssetType.Model:
                _tname = "res_model_";
                break;
            default:
                _tname = string.Empty;
                break;
        }
        return _tname + name;
    }


    public string GetUrl(string _name)
    {
        _name = _name.ToLower();
        return GetUrl(null, _name);
    }
    /// <summary>
    /// Must run before any method that touches resources.
    /// </summary>
    public bool Init()
    {
        resources = new Hashtable();
        return true;
    }

    public bool bInAssets(string _name, AssetType _type)
    {
        _name = GetTypeName(_name, _type);
        if (resources.ContainsKey(_name))
            return true;
        return false;
    }

    /// <summary>
    /// Loads a prefab from a Resources folder and puts a copy under ParentTran at local z 600 with
    /// unit scale. Returns its T component, or null with a logged error if the prefab or component
    /// is missing.
    /// </summary>
    public T LoadUIPrefab<T>(string uipath, Transform ParentTran) where T : UIWindow
    {

        GameObject obj = (GameObject)Resources.Load(uipath);
        if (obj != null)
        {
            GameObject instantiateUI = GameObject.Instantiate(obj) as GameObject;

            instantiateUI.transform.parent = ParentTran;
            instantiateUI.transform.localPosition = new Vector3(0, 0, 600);
            instantiateUI.transform.localScale = Vector3.one;

            T bd = instantiateUI.GetComponent<T>();
            if (bd != null)
            {
                return bd;
            }
            Helper.LogError("UI 脚本未挂载 " + uipath);
            return null;
        }
        Helper.LogError("找不到UI : " + uipath);
        return null;
    }
}
