/*
 * Builds a vertical list of StrengthenFullItem rows from DataManager's FullStrengthItemList and
 * stacks them by collider height. SetData must come first: it runs Init to find the grid and the
 * hidden template, clones one row per list entry on the first call, and on later calls only
 * refreshes the existing rows for the given level. Update then lays the rows out once, on the
 * first frame senlist holds anything.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one public id, default 0; nothing in this file reads it.
/// </summary>
public class vipGoodsId : MonoBehaviour
{
   public int  reGoodsId= 0;
}
public class FullStrengthenUP : MonoBehaviour
{
    bool bInit = false;
    private UIGrid grid;
    private GameObject item;
    /// <summary>
    /// Set by resetpos, so the layout pass runs once for this component's lifetime.
    /// </summary>
    bool isReset = false;
    /// <summary>
    /// Rows in FullStrengthItemList order: row i is always refreshed from entry i.
    /// </summary>
    List<StrengthenFullItem> senlist = new List<StrengthenFullItem>();
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!isReset)
        {
            if (senlist.Count > 0)
            {
                resetpos();
            }
        }
    }
   void Init()
    {
        if (!bInit)
        {
            bInit = true;
            grid = transform.FindChild("Panel/UIGrid").GetComponent<UIGrid>();
            item = transform.FindChild("StrengthenFullItem").gameObject;
            // The template stays inactive; each clone is switched on by itself.
            item.gameObject.SetActive(false);
        }
    }
    public void SetData(int level)
    {
        Init();
        this.gameObject.SetActive(true);
        // An empty grid means rows were never built, since rows are only created in this branch.
        if (grid.transform.childCount == 0)
        {
            for (int i = 0, len = UnitySingleton<DataManager>.Instance.FullStrengthItemList.Count; i < len; i++)
            {
                GameObject textgro = GameObject.Instantiate(item);
                textgro.transform.parent = grid.transform;
                textgro.transform.localScale = new Vector3(1, 1, 1);
                textgro.gameObject.SetActive(true);
                StrengthenFullItem sentem = textgro.transform.GetComponent<StrengthenFullItem>();
                // A clone without StrengthenFullItem stays in the grid but is never tracked, so it
                // is neither refreshed nor positioned.
                if (sentem != null)
                {
                    sentem.setdate(UnitySingleton<DataManager>.Instance.FullStrengthItemList[i]);
                    sentem.checkdate(level);
                    senlist.Add(sentem);
                }
            }
        }
        else
        {
            int  senelen = senlist.Count;
            int valuelen = UnitySingleton<DataManager>.Instance.FullStrengthItemList.Count;
            // Only existing rows are refreshed: if the list grew, the new entries get no row, and
            // if it shrank, the extra rows keep their old data.
            for (int i = 0; i < senelen; i++)
            {
                if (i < valuelen)
                {
                    if (senlist[i]!=null)
                    {
                        senlist[i].setdate(UnitySingleton<DataManager>.Instance.FullStrengthItemList[i]);
                        senlist[i].checkdate(level);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Stacks rows downward from the local origin, adding a BoxCollider through NGUITools where one
    /// is missing so its height can be read. Each row is placed at the running y, which then drops
    /// by that row's height. With heights 40 and 50, row 0 is at 0, row 1 at -40, and the next
    /// would go at -90.
    /// </summary>
    void resetpos()
    {
        isReset = true;
        Vector3 curpos = Vector3.zero;
        int len = senlist.Count;
        float buttonheigth = 0;
        for (int i = 0; i < len; i++)
        {
            BoxCollider boxcol = senlist[i].transform.GetComponent<BoxCollider>();
            if (i == 0)
            {
                senlist[i].transform.localPosition = Vector3.zero;
                if ( boxcol==null)
                {
                    NGUITools.AddWidgetCollider(senlist[i].gameObject);
                    boxcol = senlist[i].GetComponent<BoxCollider>();
                }
                Vector3 boxcolsize = boxcol.size;
                buttonheigth = boxcolsize.y;
                curpos = new Vector3(0, 0 - buttonheigth, 0);
            }
            else
            {
                
                if ( boxcol==null)
                {
                    NGUITools.AddWidgetCollider(senlist[i].gameObject);
                    boxcol = senlist[i].GetComponent<BoxCollider>();
                }
                buttonheigth = boxcol.size.y;
                senlist[i].transform.localPosition = curpos;
                curpos = new Vector3(curpos.x, curpos.y - buttonheigth, curpos.z);
            }
        }
    }
}
