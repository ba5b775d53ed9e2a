/*====================================================================================================
* 描述：UIMiningDream MiningReawardItem脚本             
* 生成日期： 2014-10-20-------
*===================================================================================================*/
using UnityEngine;

public class MiningReawardItem : MonoBehaviour {
    UISprite m_back;
    UISprite m_reward;
    GoodsData m_data;
    void Awake()
    {
	    try{
                    m_back = transform.FindChild("back").GetComponent<UISprite>();
                    m_reward = transform.FindChild("reward").GetComponent<UISprite>();
                    // Registers the handler on the item's own object, so a click anywhere on it
                    // opens tips for whatever GoodsData was last set; if a child lookup above
                    // throws, this line never runs.
                    UIEventListener.Get(this.gameObject).onClick = OnReawardClick;
            }
	    catch (System.Exception){
            Helper.LogError("MiningReawardItem Component Error by: zaldelor");
	    }
    }


    public void SetData(GoodsData data)
    {
        m_data = data;
        // The frame sprite is chosen from the item quality through the goods manager, while the
        // icon sprite name comes straight from the data.
        m_back.spriteName = UnitySingleton<GoodsManager>.Instance.GetLevelIconName(data.Quality);
        m_reward.spriteName = data.IconName;
    }
    void OnReawardClick(GameObject sender)
    {
        UnitySingleton<UIManager>.Instance.ShowGoodsTips(m_data, ShowType.SHOW_OTHER);
    }
}
