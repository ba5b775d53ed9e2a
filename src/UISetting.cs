using System;
using UnityEngine;

/// <summary>
/// Keeps only the first main UI alive across scene loads. Any later copy destroys the one held by
/// UIManager, and this helper always removes itself.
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
            UnityEngine.Object.Destroy(UnitySingleton<UIManager>.Instance.uiMainController.gameObject);
        }

        Destroy(this.gameObject);
    }
}
