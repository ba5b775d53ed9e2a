using System;
using UnityEngine;

/// <summary>
/// Keeps only the first main UI alive across scene loads. Any later copy is destroyed,
/// and this helper always removes itself.
/// </summary>
public class UISetting : MonoBehaviour
{
    public GameObject MainUI;

    private void Start()
    {
        if (null == UnitySingleton<UIManager>.Instance.uiMainController)
        {
            UnitySingleton<UIManager>.Instance.uiMainController = MainUI.GetComponent<UIMainController>();
            DontDestroyOnLoad(MainUI);
        }
        else
        {
            UnityEngine.Object.Destroy(MainUI);
        }

        Destroy(this.gameObject);
    }
}
