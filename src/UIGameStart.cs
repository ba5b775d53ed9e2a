/*
 * Drives the startup screen: after a 2-second delay it reveals the main game object and logo, and
 * meanwhile it shows the panel for the current update step, localized tips, a network-error dialog
 * and a version prompt. LoadLocalTips reloads the localized strings and reapplies them through
 * InitCompent, and asset checking is handed to the AssetUpdate component. While CanStart is set,
 * FixedUpdate swaps in a random loading background every 20 seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UIGameStart : UIController
{
    private static UIGameStart instance;

    public GameObject GameMain;
    /// <summary>
    /// Indexed by UpdateState cast to int; only slots 1, 3, 5 and 7 get panels, so other states
    /// just hide the current panel.
    /// </summary>
    private GameObject[] ObjState;
    /// <summary>
    /// Starts at 0, whose slot stays null.
    /// </summary>
    private UpdateState curState = 0;
    private UILabel downIndex;
    private UISlider downSprite;
    private UISlider ShowSlider;

    private AssetUpdate uiDownAndDecep;

    private UITexture texture;

    /// <summary>
    /// Seconds left until the next background change.
    /// </summary>
    private float changtime = 20;

    private HelperTips waitCheck;
    private Language LocalTips = new Language();

    private GameObject NetTips;

    private GameObject objVesionTip;

    private string vesionURL = string.Empty;

    private Transform tran;
    private BoxCollider boxcollider;

    public bool bLoadOver = false;

    private bool binit = false;

    public bool CanStart = false;
    private Camera camera;
    private bool bShowSlider = false;

    void Awake()
    {
        instance = this;
    }

    public static UIGameStart Instance
    {
        get { return instance; }
    }



    void Start()
    {
        InitCompent();
        EndAniamation();
    }

    private void InitCompent()
    {
        // Child lookups run once; the text assignments below run on every call, so a later
        // LoadLocalTips can refresh them.
        if (!binit)
        {

            binit = true;
            tran = this.transform.Find("Camera/Anchor/Panel");
            camera = this.transform.Find("Camera").GetComponent<Camera>();
            if (ObjState == null)
            {
                ObjState = new GameObject[8];
            }
            ObjState[1] = tran.FindChild("WaitCheck").gameObject;
            waitCheck = tran.FindChild("WaitCheck/Label").GetComponent<HelperTips>();
            ObjState[3] = tran.FindChild("UpAsset").gameObject;
            ObjState[5] = tran.FindChild("UIDownloadAndDepression").gameObject;
            ObjState[7] = tran.FindChild("UpOverAsset").gameObject;

            NetTips = tran.FindChild("NetTips").gameObject;
            NetTips.SetActive(false);

            uiDownAndDecep = tran.FindChild("UIDownloadAndDepression").GetComponent<AssetUpdate>();

            objVesionTip = tran.FindChild("CheckVisionError").gameObject;

            boxcollider = this.transform.GetComponent<BoxCollider>();

            // The collider stays off until the network dialog is shown.
            boxcollider.enabled = false;


            texture = tran.FindChild("GameLogo_00").GetComponent<UITexture>();
        }

        // Once non-empty, the list needs at least 11 entries, since index 10 is read.
        if (LocalTips.tiplist.Count > 0)
        {
            NetTips.transform.FindChild("Label").GetComponent<UILabel>().text = LocalTips.tiplist[4].str;
            NetTips.transform.FindChild("Btn_Ok/Label").GetComponent<UILabel>().text = LocalTips.tiplist[5].str;
            waitCheck.SetTips(LocalTips.tiplist[0].str);

            tran.FindChild("UpOverAsset/Label").GetComponent<UILabel>().text = LocalTips.tiplist[1].str;

            tran.FindChild("UpAsset/Label").GetComponent<UILabel>().text = LocalTips.tiplist[2].str;

            tran.FindChild("CheckVisionError/Label").GetComponent<UILabel>().text = LocalTips.tiplist[10].str;

            NetTips.transform.FindChild("Label").GetComponent<UILabel>().text = LocalTips.tiplist[4].str;

            uiDownAndDecep.Init(LocalTips);
        }
    }
    //! 开始动画
    private IEnumerator StartLogoAnimation()
    {
        yield return new WaitForSeconds(0.2f);
    }

    //! 结束动画
    private IEnumerator _EndAnimation()
    {
        yield return new WaitForSeconds(2);
       
        EnterGame();
    }

    public void OnServerVersion()
    {
        uiDownAndDecep.OnServerVersion();
    }

    public IEnumerator CheckAsstes()
    {
        // A caller that yields on this waits until the AssetUpdate check finishes.
        yield return StartCoroutine(uiDownAndDecep.CheckAsstes());
    }



    public void EnterGame()
    {
        camera.backgroundColor = Color.black;
        GameMain.SetActive(true);
        
        texture.gameObject.SetActive(true);
    }


    /// <summary>
    /// 动画结束
    /// </summary>
    private void EndAniamation()
    {
        StartCoroutine(_EndAnimation());
    }

    private IEnumerator ShowBg()
    {
        // Integer Range excludes 5, so the name runs from loading_bg00 to loading_bg04; e.g. 3
        // gives "loading_bg03".
        int index = UnityEngine.Random.Range(0, 5);
        string str = string.Format("loading_bg{0:00}",index);
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(str, AssetType.Texture));
        Texture map = (Texture)UnitySingleton<AssetManager>.Instance.GetResource(str, AssetType.Texture);
        texture.mainTexture = map;
        map = null;
        UnitySingleton<AssetManager>.Instance.Unload(str, AssetType.Texture);
    }

    public IEnumerator LoadLocalTips()
    {
        string url = UnitySingleton<AssetManager>.Instance.GetUrl("xml_other_GameAppLocal");

        WWW _www = new WWW(url);

        yield return _www;

        if (_www.error != null)
        {
            Helper.LogError(_www.error);
            yield break;
        }
        // LocalTips is replaced only after a successful download; on error the default stays and
        // InitCompent is not re-run.
        LocalTips = MyXML.LoadXml<Language>(_www.assetBundle.LoadAsset("GameAppLocal") as TextAsset);
        _www.assetBundle.Unload(false);
        
        _www = null;
        InitCompent();
    }

    public string GetString(int index)
    {
        // An out-of-range index gives an empty string instead of throwing.
        if (index < LocalTips.tiplist.Count)
        {
            return LocalTips.tiplist[index].str;
        }
        return string.Empty;
    }

    public void ShowNetTips()
    {
        // Shows the network dialog in place of the waiting label; Btn_Ok in OnUIEvent reverses
        // these three steps after ReInitApp.
        NetTips.SetActive(true);
        waitCheck.gameObject.SetActive(false);
        boxcollider.enabled = true;
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Ok":
                UnitySingleton<GameApp>.Instance.ReInitApp();
                NetTips.SetActive(false);
                waitCheck.gameObject.SetActive(true);
                boxcollider.enabled = false;
                break;
            case "Btn_GoToInternet":
                // The link button does nothing until ShowVesionTip has stored a URL; once set, it
                // opens the URL and quits.
                if (string.IsNullOrEmpty(vesionURL))
                {
                    return;
                }
                Application.OpenURL(vesionURL);

                Application.Quit();

                break;
        }
    }

    public void ShowVesionTip(string strNet)
    {
        objVesionTip.SetActive(true);
        vesionURL = strNet;

        // Hides the current step's panel behind the version prompt without changing curState.
        if (ObjState[(int)curState] != null)
        {
            ObjState[(int)curState].SetActive(false);
        }

    }

    /// <summary>
    /// Hides the old step's panel before showing the new one; entering WaitCheck also refreshes its
    /// tip text when tips are loaded.
    /// </summary>
    public void SetVersionState(UpdateState state)
    {
        if (ObjState[(int)curState] != null)
        {
            ObjState[(int)curState].SetActive(false);
        }
        curState = state;
        if (ObjState[(int)state] != null)
        {
            ObjState[(int)state].SetActive(true);
            switch (state)
            {
                case (UpdateState.WaitCheck):
                    if (LocalTips.tiplist.Count > 0)
                    {
                        waitCheck.SetTips(LocalTips.tiplist[0].str);
                    }
                    break;
            }
        }
    }

    public void OverStart()
    {
        if (ObjState[(int)curState] != null)
        {
            ObjState[(int)curState].SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if (binit && CanStart)
        {

            // Counts down in fixed steps and resets to 20 after each change, whether or not a
            // texture exists.
            changtime -= Time.fixedDeltaTime;
            if (changtime <= 0)
            {
                if (texture != null)
                {
                    StartCoroutine(ShowBg());
                }
                changtime = 20;
            }
        }
        
        if (bShowSlider)
        {
            // The slider grows by a random step and wraps back to 0 once it reaches 1.
            if (ShowSlider.value < 1)
            {
                ShowSlider.value += RangeFloat(UnityEngine.Random.Range(0, 4));
            }
            else
            {
                ShowSlider.value = 0;
            }
        }
    }

    /// <summary>
    /// Type 0 to 3 picks the range for the step size; Range(0, 4) at the call never yields 4, and
    /// any other type gives 0.
    /// </summary>
    private float RangeFloat(int type)
    {
        float resultValue = 0.0f;
        switch (type)
        {
            case 0:
                resultValue = UnityEngine.Random.Range(0.001f, 0.01f);
                break;
            case 1:
                resultValue = UnityEngine.Random.Range(0.1f, 0.5f);
                break;
            case 2:
                resultValue = UnityEngine.Random.Range(0.01f, 0.05f);
                break;
            case 3:
                resultValue = UnityEngine.Random.Range(0.0001f, 0.0005f);
                break;
        }
        return resultValue;
    }
}
