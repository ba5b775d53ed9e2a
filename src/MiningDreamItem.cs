/*====================================================================================================
* 描述：UIMiningDream Item脚本             
* 生成日期： 2014-10-20-------
*===================================================================================================*/
using UnityEngine;

public class MiningDreamItem : MonoBehaviour {
    UITexture m_mainTexture;
    UIToggle m_toggle;
    UILabel m_name;
    MiningData m_MiningData;
    /// <summary>
    /// Caches the child texture, the child label and the toggle on this object; a lookup that
    /// throws is logged, and every field after it stays unset.
    /// </summary>
    void Awake()
    {
	    try{
                    m_mainTexture = transform.FindChild("back").GetComponent<UITexture>();
                    m_toggle = transform.GetComponent<UIToggle>();
                 m_name = transform.FindChild("fb_name").GetComponent<UILabel>();
            }
	    catch (System.Exception){
            Helper.LogError("MiningDreamItem Component Error by: zaldelor");
	    }
    }
    public void SetData(MiningData data)
    {
        m_MiningData = data;
        // The texture loads in a coroutine, so the picture can appear some frames after the name
        // text below.
        StartCoroutine(Helper.SetTexture(m_MiningData.Picture1, m_mainTexture));
        // Name is a key into the string table, not display text.
        m_name.text = UnitySingleton<DataManager>.Instance.GetString(m_MiningData.Name);
    }
    public void SetToggle(bool btog)
    {
        m_toggle.value = btog;
    }
}
