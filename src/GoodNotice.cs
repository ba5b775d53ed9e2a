using UnityEngine;

public class GoodNotice : MonoBehaviour {


	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Delete()
    {
        // Only deactivated, not destroyed, so the object can be shown again.
        gameObject.SetActive(false);
    }
    // 拾取物品添加特效
    public void ShowFlyGoodsEffect()
    {
        UnitySingleton<UIManager>.Instance.uiMainController.ShowFlyGoodsEffect();
       
    }
}
