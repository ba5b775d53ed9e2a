/*
 * Performs the same change-driven render queue update as LzParticleRenderQueue, but is tied to
 * enable state. Enabling resets the remembered value so the next Update reapplies renderQueue, and
 * disabling writes 3000 to the same shared materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEffect : MonoBehaviour {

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
            foreach (Transform tran in this.transform.GetComponentsInChildren<Transform>()) {
                trans.Add(tran);
            }
        } else {
            trans.Add(this.transform);
        }
        
        int l = trans.Count;
        for (int i = 0; i < l; i++) {
            
            // Skips descendants that carry their own enabled UIEffect; index 0 is this object
            // itself.
            if (i != 0 && trans[i].GetComponent<UIEffect>() != null && trans[i].GetComponent<UIEffect>().enabled) continue;
            
            if (trans[i].GetComponent<Renderer>() != null && trans[i].GetComponent<Renderer>().sharedMaterial != null) {
                trans[i].GetComponent<Renderer>().sharedMaterial.renderQueue = queue;
            }
            
        }
    }
    
    
    /// <summary>
    /// Zero cannot match a non-zero renderQueue, so the next Update after re-enabling reapplies the
    /// queue.
    /// </summary>
    private void OnEnabled() {
        this.lastRenderQueue = 0;
    }
    private void DisEnabled() {
        this.ChangeRenderQueue(3000);
    }
    /// <summary>
    /// Unity's OnEnable and OnDisable messages only forward to these two private helpers.
    /// </summary>
    private void OnEnable() {
        this.OnEnabled();
    }
    private void OnDisable() {
        this.DisEnabled();
    }
    
}
