using UnityEngine;

/// <summary>
/// Combo counter at the left of the screen. It shows DataManager.ComboNum and hides itself when
/// the combo refresh time has run out.
/// </summary>
public class ComboShow : MonoBehaviour
{
    UILabel labNum;
    TweenScale tweenScale;
    bool bInit = false;

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        labNum = transform.FindChild("Label_Num").GetComponent<UILabel>();
        tweenScale = labNum.GetComponent<TweenScale>();
    }

    /// <summary>
    /// Writes the current combo count and replays the number's pop tween.
    /// </summary>
    public void UpdateCombo()
    {
        InitCompent();
        labNum.text = UnitySingleton<DataManager>.Instance.ComboNum.ToString();
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.enabled = true;
        }
    }

    void FixedUpdate()
    {
        if (UnitySingleton<DataManager>.Instance.ComboRefTime <= 0f)
        {
            UnitySingleton<DataManager>.Instance.ComboNum = 0;
            gameObject.SetActive(false);
        }
    }
}
