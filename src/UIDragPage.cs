/*
 * Pages a panel horizontally by drag distance, moving a SpringPanel's target between page
 * positions and reporting the settled page to uiroot.OnPageMoveEnd. InitData must run first,
 * because it reads the SpringPanel and fixes the page width and three anchor positions. DragPage
 * then calls PageUp or PageNext, or springs back to curPos. In cache mode only the left, middle
 * and right anchors are used, and MoveEnd may recentre the view after half a second. Otherwise
 * curPos shifts one page width per turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIDragPage : MonoBehaviour
{
    private int curPage = 1;        //当前页面
    private int maxPage = 1;        //最大页面
    private float pageWide;         //页面宽度
    /// <summary>
    /// Half of pageWide: for pageWide 600 a drag must reach 300 units either way to turn a page.
    /// </summary>
    private float dragPageDis;      //发生页面切换的最小拖拽距离
    private bool IsCache;           //是否缓冲状态
    public UIController uiroot;
    SpringPanel sprinPanel;

    Vector3 posMid;
    Vector3 posLeft;
    Vector3 posRight;
    Vector3 curPos;

    public void InitData(float pageW, bool bCache)
    {
        InitData(pageW, bCache, 1);
    }
    public void InitData(float pageW, bool bCache, int startPos)
    {
        if (pageW <= 0)
        {
            Helper.LogError("页面距离错误 " + pageW);
            return;
        }
        IsCache = bCache;

        pageWide = pageW;
        sprinPanel = GetComponent<SpringPanel>();
        dragPageDis = pageWide * 0.5f;

        curPage = 1;

        if (null == sprinPanel)
            Helper.LogError("dsfafwfawfawfas");

        // With startPos 1 the panel's present target is the middle slot. Otherwise it is the left
        // slot, and middle and right lie one and two widths further in negative x, so next-page
        // positions always have smaller x.
        if (startPos == 1)
        {
            posMid = sprinPanel.target;
            posRight = sprinPanel.target - new Vector3(pageWide, 0, 0);
            posLeft = sprinPanel.target + new Vector3(pageWide, 0, 0);
        }
        else
        {
            posLeft = sprinPanel.target;
            posMid = sprinPanel.target - new Vector3(pageWide, 0, 0);
            posRight = posMid - new Vector3(pageWide, 0, 0);
        }

        // Every start snaps to posLeft with a very high strength, so the view opens at the left
        // slot almost at once.
        curPos = posLeft;

        sprinPanel.target = curPos;
        sprinPanel.strength = 100000;
        sprinPanel.enabled = true;
    }

    public void SetMaxPage(int mPage)
    {
        maxPage = mPage;
    }

    //上一页
    private void PageUp()
    {
        if (IsCache)
        {
            curPos = posLeft;
        }
        else
            curPos += new Vector3(pageWide, 0, 0);
        if (curPage > 1)
        {
            curPage--;
        }

        sprinPanel.target = curPos;
        sprinPanel.enabled = true;
        if (IsCache)
        {
            StartCoroutine(MoveEnd());
        }
        else
        {
            uiroot.OnPageMoveEnd(curPage);
        }
    }

    public void ShowPage(int pa)
    {
        curPage = pa;
        if (pa > 1)
        {
            sprinPanel.target = posMid;
        }
        else
        {
            sprinPanel.target = posLeft;
        }
        sprinPanel.strength = 10000;
        sprinPanel.enabled = true;
    }

    //下一页
    private void PageNext()
    {
        // Cache mode jumps to the right slot only with more than two pages; otherwise it moves one
        // width left, as in non-cache mode.
        if (IsCache && maxPage > 2)
        {
            curPos = posRight;
        }
        else
            curPos -= new Vector3(pageWide, 0, 0);
        if (curPage < maxPage)
        {
            curPage++;
        }

        sprinPanel.target = curPos;
        sprinPanel.enabled = true;
        if (IsCache)
        {
            StartCoroutine(MoveEnd());
        }
        else
        {
            uiroot.OnPageMoveEnd(curPage);
        }
    }

    IEnumerator MoveEnd()
    {
        yield return new WaitForSeconds(0.5f);
        // Recentres only from page 3 up to the page before the last. With maxPage 5, reaching page
        // 3 or 4 snaps back to posMid, while pages 1, 2 and 5 stay where the slide left them.
        if (maxPage > 1 && curPage > 2 && curPage != maxPage)
        {
            curPos = posMid;
            sprinPanel.target = curPos;
            sprinPanel.strength = 100000;
            sprinPanel.enabled = true;
            uiroot.OnPageMoveEnd(curPage); 
        }
        else
        {
            uiroot.OnPageMoveEnd(curPage);
        }
    }

    /// <summary>
    /// 拖拽List拖拽
    /// </summary>
    public void DragPage(Vector2 pageMove)
    {
        if (pageMove.x == 0)
            return;
        // A low strength turns the page change or spring-back into an animated slide rather than
        // the snap used elsewhere.
        sprinPanel.strength = 15f;
        if (pageMove.x - dragPageDis >= 0 && maxPage >= 2 && curPage != 1 && pageMove.x > 0.1f)//拖拽超过最小值,可拖拽页面超过一页且当前页不是第一页
            PageUp();
        else if (Mathf.Abs(pageMove.x) - dragPageDis >= 0 && maxPage >= 2 && curPage < maxPage && pageMove.x < -0.1f)//当前页不是最后一页
            PageNext();
        else
        {
            sprinPanel.target = curPos;
            sprinPanel.enabled = true;
        }
    }
}
