/*
 * Turns pulls on a vertically scrolling NGUI grid into page changes. Init stores the item total,
 * page size and first shown item and puts the grid back at its start; UpPressVector records the
 * grid position, and when OnPressed goes from pressed to released, UpdateData compares that record
 * with the start and with a limit three clip heights higher. Passing either by more than 10 units
 * moves index a page back or forward, asks uiroot's OnUpdatePage to refill, and snaps the grid to
 * a show position. InitCom runs first in Init and UpPressVector because every position is read
 * from it.
 */
using UnityEngine;

public class UIDragControl : MonoBehaviour {
    Vector3 StratVector = Vector3.zero;  //Grid初始位置
    Vector3 UpPos;                       //上边缘位置绝对坐标
    Vector3 DownPos;                     //下边界位置绝对坐标
    Vector3 LimitUpVector = Vector3.zero;//上白线位置
    Vector3 ShowUpVector = Vector3.zero; //Grid显示变化应当达到的位置
    Vector3 ShowBottomVector = Vector3.zero;
    Vector3 PressVector = Vector3.zero;  //记录的按压时的位置

    public UIController uiroot;

    public GameObject UpTip;             //当拉动完毕时出现的Tip
    bool overstepUp;
    bool overstepDown;
    bool bPressed = false;
    GameObject upLoading;
    GameObject upTips;

    public GameObject DownTip;
    GameObject downLoading;
    GameObject downTips;

    private int perCount;                 //每页item个数
    private int count;                    //Grid类item数目
    private int index;                    //当前item 序号
    private int maxItemCount;
    UIGrid Grid;
    float Hig;
    Transform GridTrans;

    private bool NeedTips = false;
    private bool bInit = false;

    /// <summary>
    /// 滑动底板的初始化
    /// </summary>
    /// <param name="count">场景Item总数目</param>
    /// <param name="perCount">每页item数目</param>
    /// <param name="index">光标此时指向的item</param>
    public void Init(int count,int perCount,int index)
    {
        InitCom();

        if(NeedTips == true )
        {
            upTips.SetActive(false);
            downTips.SetActive(false);
        }
        
        GridTrans.localPosition = StratVector;

        this.count = count;
        this.perCount = perCount;
        this.index = index;
        maxItemCount = perCount * 4;
        OnUpdateCount(0);        
    }
    /// <summary>
    ///  组件预先初始化
    /// </summary>
    void InitCom()
    {
        if (bInit == true)
            return;
        bInit = true;

        GridTrans = transform.FindChild("Grid");

        Grid = GridTrans.GetComponent<UIGrid>();

        StratVector = GridTrans.localPosition;

        Hig = transform.GetComponent<UIPanel>().baseClipRegion.w;             //可视范围内的高度

        // With a clip height of 400 and a start y of 0, LimitUpVector is at 1200, ShowBottomVector
        // at 800 and ShowUpVector at 400.
        LimitUpVector = StratVector + new Vector3(0, 3 * Hig, 0);             //可视范围的3倍

        ShowBottomVector = StratVector + new Vector3(0, 2 * Hig, 0);          //下白线位置， 可视范围的两倍

        ShowUpVector = StratVector + new Vector3(0, Hig, 0);                  //上白线位置， 可视范围的1倍
      
        UIPanel panel = GetComponent<UIPanel>();
        // World y of the clip region's top edge: panel y plus scaled (centre offset plus half the
        // height); the bottom edge subtracts the half height. Panel at y 0, scale 1, centre 0,
        // height 400 gives 200 and -200.
        float hig = panel.transform.position.y + panel.transform.lossyScale.y * ( panel.baseClipRegion.y + 0.5f * panel.baseClipRegion.w);
        UpPos = new Vector3(0, hig, 0);

        hig = panel.transform.position.y + panel.transform.lossyScale.y * (panel.baseClipRegion.y - 0.5f *panel.baseClipRegion.w);
        DownPos = new Vector3(0, hig, 0);

        if(UpTip!= null && DownTip != null)
        {
            NeedTips = true;

            upLoading = UpTip.transform.FindChild("loading").gameObject;
            upTips = UpTip.transform.FindChild("tips").gameObject;

            downLoading = DownTip.transform.FindChild("loading").gameObject;
            downTips = DownTip.transform.FindChild("tips").gameObject;
        }
        else
        {
            NeedTips = false;
        }
    }
    /// <summary>
    /// 记录拉动开始之前的位置
    /// </summary>
    public void UpPressVector()
    {
        InitCom(); 

        PressVector = GridTrans.localPosition;       
    }
    /// <summary>
    /// 更新Item总数
    /// </summary>
    /// <param name="count"></param>
    public void OnUpdateCount(int count)
    {
        // A negative delta moves index back by exactly one, whatever its size; Init passes 0,
        // which changes nothing.
        if (count < 0)
        {
            index--;
        }
        this.count += count;
    }

    void UpDateShow(int type)
    {
        if( type == 1 )
        {
            GridTrans.localPosition = ShowUpVector;
        }
        else if( type == 2)
        {
            GridTrans.localPosition = ShowBottomVector;
        }
    }
    /// <summary>
    /// 是否按住状态，如果按住状态放开则成功拉动
    /// </summary>
    /// <param name="bPressed"></param>
    public void OnPressed(bool bPressed)
    {
        if( this.bPressed && !bPressed)
        {
            UpdateData();
        }
        this.bPressed = bPressed;
    }

    void Update()
    {
        if (bInit == false || !NeedTips)
            return;     
        UpdateTips();
    }
    //拉动提示时使用
    void UpdateTips()
    {           
    }
    /// <summary>
    /// 拉动时重计算Item 的位置
    /// </summary>
    public void ReSetItem()
    {
    }
    /// <summary>
    /// 拉动结束后，判断拉动方向，调用OnUpdatePage进行Item的显示更新
    /// </summary>
    void UpdateData()
    {
        int Type = 0;
        // Example: start y 0 and a recorded y of -20 gives -20 < -10, so Type 1; a recorded y of
        // 1215 against a limit of 1200 gives 15 > 10, so Type 2; anything between leaves Type 0
        // and nothing happens.
        if (PressVector.y - StratVector.y < -10f)
        {
            Type = 1;
        }
        else
        {
            if (PressVector.y - LimitUpVector.y > 10f)
            {
                Type = 2;
            }
        }   //计算所有情况

        if (Type == 1)
        {
            // From index 10 with perCount 5 this gives 5; from index 3 the -2 is clamped to 0; at
            // index 0 no update is sent.
            if (!overstepUp && index != 0)
            {
                index = index - perCount;
                index = index >= 0 ? index : 0;
                uiroot.OnUpdatePage(index);
                UpDateShow(1);
            }
            
        }
        else if (Type == 2)
        {
            // With count 30, perCount 5 and index 5 the four-page window ends at 25 < 30, so index
            // becomes 10; at index 10 the check 30 > 30 fails and paging stops.
            if (!overstepDown && count > maxItemCount + index)
            {
                index = index + perCount;
                uiroot.OnUpdatePage(index);
                UpDateShow(2);
            }
        }
    }

}
