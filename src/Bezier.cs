/*
 * Moves a point along a quadratic Bezier curve from a start to an end position, bent sideways
 * through a computed control point. The constructor stores the settings and calls Reset, which
 * builds the control point and zeroes progress. Each UpdatePos call advances progress and
 * evaluates the curve until progress passes 1, then sets bEnd and returns the exact end.
 */
using UnityEngine;

public class Bezier{
    private Vector3 bezStartPosition;            //起点向量
    private Vector3 bezMidPosition;              //中点向量
    private Vector3 bezEndPosition;              //终点向量

    private Vector3 result=Vector3.zero;                 //结果    考虑到GC问题，返回一个局部变量
    private float bezTime;                       //中间变量，控制位置计算
    private bool  useSmooth=true;                //不同情况的位置计算方法，当应用Smooth方法时，如果有距离限定和时间限定，有可能会导致，运动过程结束时，粒子直接出现在终点

    /// <summary>
    /// Progress per second: the trip takes 1/speed seconds, so 0.5 gives 2 seconds, and 0 never
    /// finishes.
    /// </summary>
    private float speed=0.5f;                    // speed=1/秒    每秒的时间。1 / speed 代表运行多少秒，speed=0.5,1/0.5=2秒，粒子应该是从起点运动到终点需要2秒，1毫秒的运动量

    public  bool bEnd=false;                     //判断运动是否结束

    private HelperCurve.AXIS axis;                //主轴
    private HelperCurve.OffsetDir offsetDir;      //选择的项目，单边，双边等

    private Vector2 MidOffset=new Vector2(0.5f,0.5f);    //偏移量

    public Bezier(Vector3 startPosition, Vector3 endPosition, float speed,HelperCurve.AXIS axis,Vector2 MidOffset,HelperCurve.OffsetDir offsetDir)
    {
        this.bezStartPosition=startPosition;            //起点
        this.bezEndPosition=endPosition;                //终点
        this.axis=axis;                                 //主轴
        this.speed=speed;                               //速度
        this.MidOffset=MidOffset;                       //偏移量
        this.offsetDir=offsetDir;                       //判断哪边偏移

        Reset();                                        //重置粒子的数据
    }

    private Vector3 vDirection;
    private Vector3 vertical;
    private float m_distance;
    public void Reset()
    {
        vDirection=bezEndPosition-bezStartPosition;     //取得方向向量    由起点指向终点的向量
        m_distance = Vector3.Distance(vDirection, Vector3.zero);
        // The control point starts on the start-to-end line at fraction MidOffset.x of the
        // distance; start (0,0,0), end (4,0,0) and x 0.5 give (2,0,0).
        bezMidPosition=bezStartPosition+vDirection.normalized * m_distance * MidOffset.x;//取得中点向量    ax=bx+m*x    ay=by+m*y   az=bz+m*z
        int ran=1;      //1,-1

        switch(offsetDir)
        {
            case HelperCurve.OffsetDir.Right:
                ran=1;
                break;
            case HelperCurve.OffsetDir.Left:
                ran=-1;
                break;
            case HelperCurve.OffsetDir.Left_Right:
                // Integer Range excludes the upper bound and yields -1 or 0, and 0 is mapped to 1,
                // so each side is equally likely.
                ran = UnityEngine.Random.Range(-1, 1);
                if (ran == 0)
                    ran = 1;
                break;
        }

        // If the travel direction is parallel to the chosen axis, the cross product is zero and
        // stays zero when normalized, so the path is a straight line.
        switch(axis)//取两点的向量的垂直向量，在平面内
        {
            case HelperCurve.AXIS.X :  
                vertical=Vector3.Cross(vDirection, Vector3.right);
                break;
            case HelperCurve.AXIS.Y :  
                vertical=Vector3.Cross(vDirection, Vector3.up);
                break;
            case HelperCurve.AXIS.Z :  
                vertical=Vector3.Cross(vDirection, Vector3.forward);
                break;
        }

        vertical*=ran;              //取得高度偏移的随机量
        // Continuing the example with AXIS.Y and ran 1, Cross((4,0,0),up) is (0,0,4), so y 0.5
        // moves the control point to (2,0,2).
        bezMidPosition+=vertical.normalized * m_distance * MidOffset.y;               //取得中间的偏移量
        bezTime=0;                         //重置时间为0
        bEnd=false;                        //重置运动结束状态
    }

    public Vector3 UpdatePos()
    {
        // From HelperCurve's FixedUpdate, deltaTime is the fixed step; a 0.02 step at speed 0.5
        // adds 0.01 per call.
        bezTime+=Time.deltaTime*speed;                         //与速度有关，控制每秒移动量

        if(bezTime>1)
        {
            bEnd=true;                                //结束
            return bezEndPosition;                    
        }

        float rate=0;               //控制移动二分程度程度

        // Lerp from 0 to 1 returns bezTime clamped to that range; for example, 0.3 stays 0.3.
        if(useSmooth)               //如果使用Smooth的方式，则返回                         //得到插值的结果，区分linear和lerp的方式，1,时间控制，2,距离控制，3,应用边界

            rate=Mathf.Lerp(0f, 1f, bezTime);               //进行线性插值返回，与speed的时间有关系，如果speed表示3秒，kind=6代表1秒
        else
            rate=bezTime; 

        return BezierPos(bezStartPosition, bezMidPosition, bezEndPosition, rate);          //采用Bezier的方式取得插值结果
    }

    //Bezier=(1-t)*(1-t)*start + 2*t*(1-t)*mid + t*t*end    //Bezier是通用方法，每次调用把当前位置传进去，返回当前位置

    private Vector3 BezierPos(Vector3 startPoint, Vector3 midPoint, Vector3 endPoint, float time)
    {
        // The weights are (1-t)², 2t(1-t) and t²; at t 0.5 the example gives 0.25·start + 0.5·mid
        // + 0.25·end = (2,0,1).
        float tempTime= (1-time);
        float tempPow= Mathf.Pow(time,2);
        float tempPow2= Mathf.Pow(tempTime,2);
        
        result = startPoint * tempPow2;
        result += (2.0f * midPoint * time * tempTime);
        result += endPoint * tempPow;
        return result;
    }
}
