using UnityEngine;

/// <summary>
/// The loading screen on the UIRoot of the "LoadingScene" scene (SceneManager shows it while a
/// scene loads): a progress bar, the percentage and a random loading tip. Children it uses, each
/// optional: "Camera/Anchor/Panel/Slider" (UISlider), "Camera/Anchor/Panel/Label_Progress" and
/// "Camera/Anchor/Panel/Label_Tips" (UILabel).
/// </summary>
public class LoadingScene : MonoBehaviour
{
    UISlider slider;
    UILabel labelProgress;
    UILabel labelTips;
    bool bInit = false;

    void Start()
    {
        Init();
        if (labelTips != null)
        {
            labelTips.text = UnitySingleton<DataManager>.Instance.GetLoadingTips();
        }
    }

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        Transform panel = transform.FindChild("Camera/Anchor/Panel");
        if (panel == null)
        {
            return;
        }
        Transform t = panel.FindChild("Slider");
        if (t != null)
        {
            slider = t.GetComponent<UISlider>();
        }
        t = panel.FindChild("Label_Progress");
        if (t != null)
        {
            labelProgress = t.GetComponent<UILabel>();
        }
        t = panel.FindChild("Label_Tips");
        if (t != null)
        {
            labelTips = t.GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// progress from 0 to 1.
    /// </summary>
    public void SetProgress(float progress)
    {
        SetProgress(progress, 1f);
    }

    /// <summary>
    /// progress out of max.
    /// </summary>
    public void SetProgress(float progress, float max)
    {
        Init();
        float value = max > 0f ? Mathf.Clamp(progress / max, 0f, 1f) : 0f;
        if (slider != null)
        {
            slider.value = value;
        }
        if (labelProgress != null)
        {
            labelProgress.text = Mathf.RoundToInt(value * 100f) + "%";
        }
    }

    /// <summary>
    /// NGUI labels with a dynamic font can show broken glyphs after the font texture is rebuilt
    /// (here, after the first scenes loaded); giving every label its text again makes it redraw.
    /// </summary>
    public void FixDynamicFontBug()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>();
        for (int i = 0; i < labels.Length; i++)
        {
            string text = labels[i].text;
            labels[i].text = string.Empty;
            labels[i].text = text;
        }
    }
}
