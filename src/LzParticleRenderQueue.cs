/*
 * Applies a chosen render queue to the shared materials of this object's renderers and,
 * optionally, those of its descendants. Update compares renderQueue with the last applied value,
 * so the materials are rewritten only when the field changes. That includes the first frame,
 * unless the value is 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class LzParticleRenderQueue : MonoBehaviour {
    
    public int renderQueue = 3300;
    public bool isInfluenceChildren = true;

    private int lastRenderQueue = 0;
    private bool isUpdateRenderQueue = false;


    private void Start() {

    }

    private void Update() {

        if (renderQueue != lastRenderQueue) {
            lastRenderQueue = renderQueue;
            isUpdateRenderQueue = true;
        }

        if (isUpdateRenderQueue) {
            isUpdateRenderQueue = false;
            ChangeRenderQueue(renderQueue);
        }

    }


    private void ChangeRenderQueue(int queue) {

        List<Transform> trans = new List<Transform>();
        if (isInfluenceChildren) {
            // GetComponentsInChildren lists this object's own transform first, which is why index
            // 0 is exempt from the skip below.
            foreach (Transform tran in this.transform.GetComponentsInChildren<Transform>()) {
                trans.Add(tran);
            }
        } else {
            trans.Add(this.transform);
        }

        int l = trans.Count;
        for (int i = 0; i < l; i++) {

            // A descendant with its own enabled LzParticleRenderQueue is skipped, leaving its
            // renderer to that component.
            if (i != 0 && trans[i].GetComponent<LzParticleRenderQueue>() != null && trans[i].GetComponent<LzParticleRenderQueue>().enabled) continue;

            if (trans[i].GetComponent<Renderer>() != null && trans[i].GetComponent<Renderer>().sharedMaterial != null) {
                // sharedMaterial is shared by every renderer using that material, so all of them
                // change as well.
                trans[i].GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
            }

        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseMe() {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示购买物品粒子效果
    /// </summary>
    public void ShowFlyGoodsEffect()
    {
        UnitySingleton<UIManager>.Instance.uiMainController.ShowFlyGoodsEffect();
    }

}
