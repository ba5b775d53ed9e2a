/*
 * Moves this GameObject's local position along a Bezier path from StartPoint to EndPoint, built in
 * Start and stepped each FixedUpdate. Once the path ends, it notifies uiController once and may
 * remove this component. With no controller, it eases toward tragetTran and then destroys the
 * whole object. Reset rebuilds the path and restarts it.
 */
using UnityEngine;

public class HelperCurve : MonoBehaviour {

    public enum TYPE{
        Bezier
    }
    public enum OffsetDir{
        Left,   //图像往左偏移
        Right,  //图像往右偏移
        Left_Right     //图像随机偏移
    }

    public enum AXIS{
        X,
        Y,
        Z,
    }



    public Vector2 MidOffset=new Vector2(0.5f,0.5f);    //中点默认偏移量(经过中点与两点的直线之间的偏移量)
    public Vector3 StartPoint=Vector3.zero;             //起点
    public Vector3 EndPoint=Vector3.zero;               //终点


    public OffsetDir offsetDir=OffsetDir.Left_Right;     //默认采用左右两个偏移
    public AXIS axis;           //主要平面
    /// <summary>
    /// Passed to Bezier as progress per second, so the default 2 makes the trip last 0.5 seconds.
    /// </summary>
    public float Speed=2;       //移动的速度
    public UIController uiController;       //回调函数
    public bool RemoveOnEnd;                //是否在结束后删除自己，执行完删除组件，但是没有删除物体
    private Bezier bezier;                  
    private Transform myTran;
    private bool isEnd;

    public Transform tragetTran=null;

    private Vector3 AddV3 = new Vector3(0, 0.8f, 0);
    // Use this for initialization
    void Start () {
        bezier=new Bezier(StartPoint, EndPoint, Speed, axis, MidOffset, offsetDir);
        myTran = transform;
        myTran.localPosition = StartPoint;
	}
	
	void FixedUpdate () {
	   if(bezier.bEnd)                              //判断结束
        { 
            if (uiController == null)
            {
                // Each tick halves the gap to a point 0.8 above the target; once within 0.2, or
                // with no target, the object is destroyed.
                if(tragetTran != null && Vector3.Distance(myTran.localPosition, tragetTran.localPosition + AddV3) > 0.2f)
                {
                    myTran.localPosition = new Vector3(
                        Mathf.Lerp(myTran.localPosition.x, tragetTran.localPosition.x , 0.5f),
                        Mathf.Lerp(myTran.localPosition.y, tragetTran.localPosition.y + 0.8f, 0.5f),
                        Mathf.Lerp(myTran.localPosition.z, tragetTran.localPosition.z, 0.5f));
                    return;
                }
                else
                {
                    Destroy(gameObject);
                }
            }

            // bEnd stays true on later ticks, so isEnd keeps the callback and removal to a single
            // run.
            if (!isEnd)
            {
                isEnd = true;
                if (uiController!=null)
                    uiController.OnEnd(gameObject.name);        //回调
                if(RemoveOnEnd)
                    Destroy(this);
            }   
        }
        else
        {
            myTran.localPosition=bezier.UpdatePos();        //更改位置
        }
	}

    public void Reset()        //重置运动
    {
        // Start builds a fresh Bezier, so this works even before Start has run; the following
        // bezier.Reset may pick a new side under Left_Right.
        Start();
        isEnd = false;
        myTran.localPosition = StartPoint;
        bezier.Reset();
    }
}
