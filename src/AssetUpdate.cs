/*
 * Checks the client's asset bundles against a server manifest and downloads the ones that changed,
 * showing progress in this window. CheckAsstes drives the run: it registers the bundled
 * (streaming) and saved (persistent) manifests with AssetManager, fetches the server manifest from
 * updateUrl, asks CheckVersion which assets to fetch, then starts one _DownAsset coroutine per
 * asset and retries the failures once. The _DownAsset coroutines share curDown, downNum, failNum
 * and allAssetDown with CheckAsstes, which polls them to throttle and to detect completion.
 * SaveAsset writes each file and stores the updated persistent manifest under "K_PAS".
 * SetServerVersion or OnServerVersion must set updateUrl before CheckAsstes reaches the server
 * step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class AssetUpdate : UIWindow {
    private GameObject objDownTip;
    private bool waitVersion = true;
    private string updateUrl = string.Empty;
    private UILabel labDownT;
    private UILabel labBtn;
    private GameObject objProcess;
    private UILabel labProcess;
    private UILabel labTip;
    private UISlider sliderProcess;
    private uint serverVersion;
    private int needUpCount;
    private string _DecompressE;
    /// <summary>
    /// Bumped once per started download; UpdateTimeOut compares it with tempDownIndex to time how
    /// long no new download has begun.
    /// </summary>
    private int curUpIndex = -1;
    private int tempDownIndex = -1;
    private float tempTime = 0;
    private bool bInit = false;
    private bool allAssetDown;
    private int downNum;
    /// <summary>
    /// Number of downloads in flight; CheckAsstes stops starting new ones while it exceeds 10.
    /// </summary>
    private int curDown;
    private int failNum;
    private bool canDownStart;
    private bool bcheckDownTime;
    private float curProgress;
    private WWW _wwwDepr;
    private string TWdownloadflag = string.Empty;
    private string TWdownloadstandance = "Total of {0} files, download {1} success";
    /// <summary>
    /// Assets that failed in the first pass; entries are never removed, so on the retry pass
    /// membership tells _DownAsset that the asset is being retried.
    /// </summary>
    private List<AssetsData> downFailList = new List<AssetsData>();
    private float fDownTime = 30f;
    /// <summary>
    /// Fills the download-tip and progress labels from the language's tip list and resets the
    /// progress display to empty text and zero.
    /// </summary>
    public void Init(Language lan) {
        Init();
        labDownT.text = lan.tiplist[12].str;
        labBtn.text = lan.tiplist[11].str;
        labTip.text = lan.tiplist[6].str;
        labProcess.text = string.Empty;
        sliderProcess.value = 0;
    }
    /// <summary>
    /// Uses version 1 and the platform asset URL, so the base URL ends in "android/".
    /// </summary>
    public void OnServerVersion() {
        SetServerVersion(1, AssetDownUrl);
    }

    public static string AssetDownUrl {
        get {
            string resRootPath = string.Empty;
            resRootPath = GameApp.Instance.Gameconfigure.RUrl.Url + "android/";

            return resRootPath;
        }
    }

    public void SetServerVersion(uint version, string updateUrl) {
        waitVersion = false;
        serverVersion = version;

        this.updateUrl = updateUrl;
    }

    /// <summary>
    /// Maps a package level to a zip name: -1 gives "AssestPakage_All.zip", 3 gives
    /// "AssestPakage_3.zip".
    /// </summary>
    private string AssestBigPackage(int assestPLevel) {
        string assetUrl = string.Empty;
        switch (assestPLevel) {
            case -1:
                assetUrl = "AssestPakage_All.zip";
                break;
            default:
                assetUrl = "AssestPakage_" + assestPLevel + ".zip";
                break;
        }
        return assetUrl;
    }
    /// <summary>
    /// Runs as a coroutine; every early yield break leaves without calling OverStart, so only a
    /// finished download run, including one with nothing to fetch, reaches the end.
    /// </summary>
    public IEnumerator CheckAsstes() {
        Init();
        downNum = 0;
        curDown = 0;
        failNum = 0;
        canDownStart = false;
        allAssetDown = false;
        // 初始化配置数据
        AssetsXml serverSetting = null;
        AssetsXml streamingSetting = null;
        AssetsXml persistentSetting = null;
        // 从streaming获取配置信息		
        string url = Helper.GetAssetPath("UpdateClient.unity3d");
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null) {
            // The manifest is the main asset of the bundle, read as text; Unload(false) drops the
            // bundle but keeps the loaded TextAsset.
            streamingSetting = MyXML.LoadXml<AssetsXml>(www.assetBundle.mainAsset as TextAsset);
            www.assetBundle.Unload(false);
            www = null;
        } else {
            Helper.LogError(www.error);
        }
        // A missing or failed bundled manifest becomes an empty one, so the steps below still run
        // with no local entries.
        if (streamingSetting == null)
            streamingSetting = new AssetsXml();

        GameApp.Instance.AssetLevel = streamingSetting.BasicLevel;
        for (int i = 0; i < streamingSetting.AssetsList.Count; ++i) {
            AssetManager.Instance.SetAssetsInfo(streamingSetting.AssetsList[i]);
        }
        www = null;
        // 从persistent获取配置信息     
        string sTemp = LocalSetting.GetString("K_PAS");
        if (!string.IsNullOrEmpty(sTemp)) {
            persistentSetting = MyXML.LoadData<AssetsXml>(sTemp);
            sTemp = string.Empty;
        }
        if (persistentSetting == null)
            persistentSetting = new AssetsXml();
        else {
            for (int i = 0; i < persistentSetting.AssetsList.Count; ++i) {
                string strV1 = streamingSetting.GetVesion(persistentSetting.AssetsList[i].Name);
                string strV2 = persistentSetting.AssetsList[i].UpdateVersion;
                // Versions compare as text with string.Compare; a persistent entry replaces the
                // bundled registration only when its UpdateVersion sorts after the bundled one, so
                // a newer bundled copy keeps priority.
                if (string.Compare(strV2, strV1) > 0) {
                    AssetManager.Instance.SetAssetsInfo(persistentSetting.AssetsList[i]);
                }
            }
        }
        // With updates switched off, only the local manifests are registered and the server is
        // never contacted.
        if (GameApp.gameShows.UpdateOff) {
            yield break;
        }

        url = updateUrl + "UpdateServer.unity3d";

        // Stall timeout: the 20 s budget restarts whenever progress rises, so a slow but moving
        // download is not cut off; the loop gives up only after 20 s without progress.
        float failTime = 20f;
        float filePro = 0;
        url = Helper.GetNoCacheURL(url);
        WWW wwwServer = new WWW(url);
        while (wwwServer.isDone == false) {
            failTime -= Time.deltaTime;
            if (wwwServer.progress > filePro) {
                filePro = wwwServer.progress;
                failTime = 20f;
            }
            if (failTime < 0.01f && wwwServer != null) {
                break;// 超时了就结束下载
            }
            yield return 1;
        }
        // A missing file or a bad bundle ends the check without downloading; the local
        // registrations above stay in effect.
        try {// 资源服务器有可能找不到文件
            if (wwwServer.error == null) {
                serverSetting = MyXML.LoadXml<AssetsXml>(wwwServer.assetBundle.mainAsset as TextAsset);
                wwwServer.assetBundle.Unload(false);
                wwwServer = null;
            } else {
                Helper.LogError(wwwServer.error + "  url:" + url);
                yield break;
            }
        } catch (System.Exception e) {
            Helper.LogError(e);
            wwwServer = null;
            serverSetting = null;
            yield break;
        }
        if (serverSetting == null) {
            serverSetting = new AssetsXml();
            yield break;
        }

        Debug.LogError("serverSetting.BasicVersion:" + serverSetting.BasicVersion + "streamingSetting.BasicVersion:" + streamingSetting.BasicVersion);
        // A server BasicVersion that sorts after the bundled one means the installed program
        // itself is outdated, so asset downloading is skipped and only the flag is set.
        if (string.Compare(serverSetting.BasicVersion, streamingSetting.BasicVersion) > 0) {
            GameApp.Instance.needUpdateProgram = true;
            yield break;
        }

        List<AssetsData> upAssets = CheckVersion(serverSetting, streamingSetting, persistentSetting);
        needUpCount = upAssets.Count;
        if (needUpCount > 0) {
            UIGameStart.Instance.SetVersionState(UpdateState.DownAsset);
            // The stored manifest takes the bundled BasicVersion; SaveAsset persists this object
            // after each file.
            persistentSetting.BasicVersion = streamingSetting.BasicVersion;

            GameApp.Instance.bHaveUp = true;
            labProcess.text = "0%";
        }
        else {
            // Nothing to fetch: the loops below start no downloads and the wait passes at once.
            allAssetDown = true;
        }

        objProcess.SetActive(true);
        if (!System.IO.Directory.Exists(AssetManager.SaveRootPath)) {
            System.IO.Directory.CreateDirectory(AssetManager.SaveRootPath);
        }
        // 开始全部文件更新
        foreach (var data in upAssets) {
            StartCoroutine(_DownAsset(data, persistentSetting, upAssets.Count));
            while (curDown > 10) {
                yield return 1;
            }
        }

        // allAssetDown is set by whichever _DownAsset brings downNum + failNum up to its TotalNum.
        while (allAssetDown == false) {
            yield return 1;
        }
        // Retry pass: counters restart and TotalNum becomes the failure count, so progress is
        // measured against the retried assets only; with no failures the flag stays true and
        // nothing is started or awaited.
        if (downFailList.Count > 0) {
            allAssetDown = false;
        }
        failNum = 0;
        downNum = 0;
        for (int i = 0; i < downFailList.Count; i++) {
            StartCoroutine(_DownAsset(downFailList[i], persistentSetting, downFailList.Count));
            while (curDown > 10) {
                yield return 1;
            }
        }

        while (allAssetDown == false) {
            yield return 1;
        }

        labProcess.text = "100%";
        LocalSetting.SetString("FRIST_INGAME", "1");
        UIGameStart.Instance.OverStart();
        // downFailList keeps every asset that failed in the first pass, including ones the retry
        // then fetched.
        GameApp.unLoadPackage = downFailList.Count;
    }
    // 各个更新文件下载携程
    IEnumerator _DownAsset(AssetsData data, AssetsXml persistentSetting, int TotalNum) {
        // The first budget is 60 s before any progress; once progress is seen it drops to a 20 s
        // stall budget.
        float failTime = 60f;
        float filePro = 0;
        float curlpro = 0;
        // Each asset is fetched from a folder named after its UpdateVersion under updateUrl.
        string downUrl = AssetManager.Instance.GetUrl(updateUrl + data.UpdateVersion + "/", data.Name);
        // Incremented before the first yield so the caller's throttle check sees it immediately.
        ++curDown;
        downUrl = Helper.GetNoCacheURL(downUrl);
        WWW www = new WWW(downUrl);
        curUpIndex++;
        while (www.isDone == false) {
            failTime -= Time.deltaTime;
            if (www.progress > filePro) {
                filePro = www.progress;
                failTime = 20f;
            }
            if (failTime < 0.01f) {
                Helper.LogError("更新文件超时：：：：" + data.Name + " 数量：" + failNum);
                if (www != null) {
                    --curDown;
                    ++failNum;
                    // On a first failure the asset is queued for retry; on the retry pass it is
                    // already listed, so only the label is updated.
                    if (downFailList.Contains(data)) {
                        TWdownloadflag = string.Format(TWdownloadstandance, (TotalNum).ToString(), downNum.ToString());
                        if (downNum + failNum >= TotalNum) {
                            labProcess.text = TWdownloadflag + "(100%)";
                            sliderProcess.value = 1f;
                        }
                        else {
                            // Example: 4 retried assets with 1 success and 2 failures give 75.00%
                            // on the label, while the slider counts successes only and shows 0.25.
                            curlpro = (downNum + failNum) / ((float)TotalNum) * 100;
                            if (curlpro >= 100) {
                                curlpro = 99;
                            }
                            {
                                labProcess.text = TWdownloadflag + "(" + curlpro.ToString("0.00") + "%)";
                                sliderProcess.value = (float)(downNum / ((float)TotalNum));
                            }
                        }
                    }
                    else {
                        downFailList.Add(data);
                    }
                    if (downNum + failNum >= TotalNum) {
                        allAssetDown = true;
                    }
                    www = null;
                    yield break;
                }
            }
            yield return 1;
        }
        yield return www;
        --curDown;
        if (www.error == null) {
            SaveAsset(data, www.bytes, persistentSetting);
            ++downNum;
            TWdownloadflag = string.Format(TWdownloadstandance, (TotalNum).ToString(), downNum.ToString());
            // Example: 2 of 4 saved gives "Total of 4 files, download 2 success(50.00%)"; 4 of 4
            // is held at 99.00%, so 100% appears only when CheckAsstes finishes.
            curlpro = downNum / ((float)TotalNum) * 100;
            if (curlpro >= 100) {
                curlpro = 99;
            };
            {
                labProcess.text = TWdownloadflag + "(" + curlpro.ToString("0.00") + "%)";
                sliderProcess.value = (float)(downNum / ((float)TotalNum));
            }
            Helper.LogError("更新文件成功：：：：" + data.Name + " 数量：" + downNum);
            if (downNum + failNum >= TotalNum) {
                allAssetDown = true;
            }
        } else {
            
            Helper.LogError(www.error);
            Helper.LogError(downUrl);
            ++failNum;
            TWdownloadflag = string.Format(TWdownloadstandance, (TotalNum).ToString(), downNum.ToString());
            Helper.LogError("更新文件失败：：：：" + data.Name + " 数量：" + failNum);
            if (downFailList.Contains(data)) {
                if (downNum + failNum >= TotalNum) {
                    labProcess.text = TWdownloadflag + "(100%)";
                    sliderProcess.value = 1f;
                }
                else {
                    curlpro = (downNum + failNum) / ((float)TotalNum) * 100;
                    if (curlpro >= 100) {
                        curlpro = 99;
                    }
                    {
                        labProcess.text = TWdownloadflag + "(" + curlpro.ToString("0.00") + "%)";
                        sliderProcess.value = (float)(downNum / ((float)TotalNum));
                    }
                }
            }
            else {
                downFailList.Add(data);
            }

            if (downNum + failNum >= TotalNum) {
                allAssetDown = true;
            }
        }
        www = null;
    }
    // 保存文件
    private void SaveAsset(AssetsData data, byte[] bytes, AssetsXml savePath) {
        string sSavePath = AssetManager.SaveRootPath;
        try {
            string fName = data.Name+".unity3d" ;
            // A name that resolves outside the save folder, such as "../x", is rejected: nothing
            // is written or registered.
            if (!IsInsideFolder(sSavePath, sSavePath + fName)) {
                Helper.LogError("下载文件保存失败：" + data.Name);
                return;
            }
            FileStream fs = File.Create(sSavePath + fName);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();

            data.Pos = 1;// 写到right路径
            AssetManager.Instance.SetAssetsInfo(data);
            savePath.SetForUpdate(data);
            LocalSetting.SetData<AssetsXml>("K_PAS", savePath);
        }
        catch (System.Exception e) {
            Helper.LogError("下载文件保存失败：" + data.Name);
            Helper.LogException(e);
        }
    }

    /// <summary>
    /// Appending one separator to the base keeps "/save" from matching "/saveOld/a"; an empty
    /// folder means the current directory, and the match is ordinal.
    /// </summary>
    private static bool IsInsideFolder(string folder, string path) {
        string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(baseFull, System.StringComparison.Ordinal);
    }

    /// <summary>
    /// Runs every FixedUpdate: tempTime grows while no new download has started and resets to 0
    /// when curUpIndex changes.
    /// </summary>
    private void UpdateTimeOut() {
        if (tempDownIndex == curUpIndex)
            tempTime += Time.deltaTime;
        else {
            tempDownIndex = curUpIndex;
            tempTime = 0;
        }
    }

    /// <summary>
    /// Btn_SureDown hides the download tip and sets canDownStart.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent) {
        switch (name) {
            case "Btn_SureDown":
                objDownTip.SetActive(false);
                canDownStart = true;
                break;

        }
    }
    /// <summary>
    /// Builds a fresh copy per server entry, so setting Pos never touches the server manifest;
    /// Helper.CompareString over the bundled, persistent and server versions selects the case: 2
    /// queues the copy for download, 0 registers it with Pos 0 from the bundled entry and 1 with
    /// Pos 1 from the persistent entry, each only when that entry exists, and any other result does
    /// nothing. The queued names are logged.
    /// </summary>
    public List<AssetsData> CheckVersion(AssetsXml server, AssetsXml streaming, AssetsXml persistent) {
        string updateInfo = "Need Update :";
        List<AssetsData> needUpdate = new List<AssetsData>();
        foreach (AssetsData iter in server.AssetsList) {
            int pos = 0;
            string strV1 = streaming.GetVesion(iter.Name);
            string strV2 = persistent.GetVesion(iter.Name);
            string strV3 = iter.UpdateVersion;
            AssetsData data = new AssetsData();
            data.Name = iter.Name;
            data.Type = iter.Type;
            data.Vesion = iter.Vesion;
            data.UpdateVersion = iter.UpdateVersion;

            data.strMaterials = iter.strMaterials;
            pos = Helper.CompareString(strV1, strV2, strV3);
            switch (pos) {
                case 2:
                    needUpdate.Add(data);
                    break;
                case 0:
                    data.Pos = 0;
                    AssetsData d1 = streaming.GetData(iter.Name, iter.Type); // 不要覆盖more主体的 UpdateVersion
                    if (null != d1) {
                        data.Clone(d1);
                        d1 = null;
                        AssetManager.Instance.SetAssetsInfo(data);
                    }
                    break;
                case 1:
                    data.Pos = 1;
                    AssetsData d2 = persistent.GetData(iter.Name, iter.Type);
                    if (null != d2) {
                        data.Clone(d2);
                        d2 = null;
                        AssetManager.Instance.SetAssetsInfo(data);
                    }
                    break;
            }
        }
        updateInfo += needUpdate.Count + "\n";
        foreach (AssetsData iter in needUpdate) {
            updateInfo += iter.Name + "\n";
        }
        Helper.LogError(updateInfo);
        return needUpdate;
    }

    /// <summary>
    /// Records each asset's Vesion in PlayerPrefs under its Name.
    /// </summary>
    public void UpdateAsstes(List<AssetsData> needUpdateList) {
        for (int i = 0; i < needUpdateList.Count; i++) {
            PlayerPrefs.SetString(needUpdateList[i].Name, needUpdateList[i].Vesion);
        }
    }

    /// <summary>
    /// Runs once; later calls return at once, so both Init overloads and CheckAsstes can call it.
    /// The progress panel stays hidden until CheckAsstes shows it.
    /// </summary>
    private void Init() {
        if (bInit) return;
        bInit = true;
        labProcess = transform.FindChild("ObjProcess/Label_process").GetComponent<UILabel>();
        labTip = transform.FindChild("ObjProcess/Label_Tips").GetComponent<UILabel>();
        sliderProcess = transform.FindChild("ObjProcess/Slider_Plan").GetComponent<UISlider>();
        objDownTip = transform.FindChild("DownTip").gameObject;
        labDownT = objDownTip.transform.FindChild("Lable").GetComponent<UILabel>();
        labBtn = objDownTip.transform.FindChild("Btn_SureDown/Label").GetComponent<UILabel>();
        objProcess = transform.FindChild("ObjProcess").gameObject;
        objProcess.SetActive(false);
    }

    private void FixedUpdate() {
        UpdateTimeOut();
    }
}
