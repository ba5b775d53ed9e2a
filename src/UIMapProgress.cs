/*
 * Shows a loading screen with a random background and a timed progress bar, then hides itself.
 * Show finds the widgets once and starts the background download. Update counts lasttime down and
 * calls Hide when it runs out. Hide resets the timer and releases pooled and unused assets.
 */
using System.Collections;
using UnityEngine;

public class UIMapProgress : UIWindow
{
    private UITexture texture;
    private UISlider slider;
    private bool binit;

    private float lasttime = 1.5f;

    void Start()
    {
        lasttime = 1.5f;
    }
    void Update()
    {
        lasttime -= Time.deltaTime;
        if (lasttime > 0)
        {
            // Bar = 1 - lasttime/3. After Hide sets lasttime to 3, it fills from 0 to 1. On the
            // first show lasttime starts at 1.5, so it goes from 0.5 to 1.
            slider.value = 1 - lasttime / 3;
        }
        else
        {
            Hide();
        }
    }
    public override void Show()
    {
        if (!binit)
        {
            binit = true;
            texture = transform.FindChild("Texture").GetComponent<UITexture>();
            slider = transform.FindChild("Slider").GetComponent<UISlider>();
        }
        base.Show();
        StartCoroutine(ShowBg());
    }

    public override void Hide()
    {
        base.Hide();
        lasttime = 3;

        texture.mainTexture = null;

        UnitySingleton<PoolManager>.Instance.OnChangeScene();
        //res卸载
        Resources.UnloadUnusedAssets();

        UnitySingleton<UIManager>.Instance.SetCurLine(1);
    }

    private IEnumerator ShowBg()
    {
        // Random.Range with ints excludes 5, so the names run from loading_bg00 to loading_bg04.
        int i = Random.Range(0, 5);
        string str = string.Format("loading_bg{0:00}", i);
        yield return StartCoroutine(UnitySingleton<AssetManager>.Instance.Down(str, AssetType.Texture));

        Texture map = (Texture)UnitySingleton<AssetManager>.Instance.GetResource(str, AssetType.Texture);
        texture.mainTexture = map;
        UnitySingleton<AssetManager>.Instance.Unload(str, AssetType.Texture);
    }
    public override EUIType GetUIType()
    {
        return EUIType.UIMapProgress;
    }
}
