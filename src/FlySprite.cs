/*
 * Makes a small companion object follow a player. Init detaches it into world space, keeps it
 * across scene loads and enables per-frame updates. PoolBack removes this component and returns
 * the object to a pool keyed by "SP" plus its id. Each Update eases the sprite's facing toward the
 * player's horizontal forward and smooth-damps its position toward an offset from the target
 * transform. It uses a quicker smoothing time when far away and a random wander when close.
 */
using UnityEngine;

// 用来控制小精灵的飞行.
public enum FlySate
{
    MainPalyer,
    HeadlPalyer1,
    HeadlPalyer2,
    BackPalyer1,
    BackPalyer2,
}

public class FlySprite : MonoBehaviour
{
    // 操作对象.
    private Player player;
    private Transform targetTran;
    private Transform tp;
    private int Id = 0;
    private int Uplv = 0;
    public FlySate State;

    private Vector3 PosOffset = new Vector3(-0.22f, -0.15f, 0f);
    public float MoveArea = 2;
    private Vector3 vel = Vector3.zero;
    public float tt1 = 0.45f;
    public float tt2 = 0.8f;
    private bool bInit;
    private float dis;

    private Vector3 dir;

    private Vector3 pos;
    private Vector3 rd;

    public void Init(Player p, Transform t, int Id)
    {
        // Delegates with an upgrade level of 0.
        Init(p, t, Id, 0);
    }

    public void Init(Player p, Transform target, int id, int uplv)
    {
        DontDestroyOnLoad(this);
        bInit = true;
        this.Id = id;
        this.Uplv = uplv;
        targetTran = target;
        player = p;
        tp = p.transform;
        transform.parent = null;
        transform.rotation = Quaternion.identity;
        transform.position = target.position;
        transform.gameObject.SetActive(true);
    }

    public void Setpos(Vector3 pos)
    {
        transform.position = pos;
    }

    public void PoolBack()
    {       
        // Destroy takes effect after the current update, and clearing bInit stops Update from
        // moving the object.
        Destroy(this);
        UnitySingleton<PoolManager>.Instance.BackPool("SP" + Id, gameObject);
        bInit = false;
    }

    void Update()
    {
        if (bInit)
        {
            // 在 Update 中变换跟随角色运动,否则一个 FixedUpdate 周期中会跳动很多次
            UpdatePos();
        }
    }

    void UpdatePos()
    {
        // 小精灵跟着_player运动。
        // 计算出小精灵的位置。
        pos = targetTran.position + PosOffset;

        // 获取_player的朝向，并将y赋值为0。
        dir = tp.forward;
        // Zeroing y keeps the sprite from pitching up or down when the player's forward tilts.
        dir = new Vector3(dir.x, 0, dir.z);

        // 让小精灵的旋转朝向_player的朝向。
        // (为什么不能写穿， 因为小精灵是通过世界坐标的位置旋转，
        // 但是_player是通过_player的动画和_player(itween)位置变化的，
        // 所以_player的朝向与小精灵的朝向相差好像一帧，大概是这样)。
        dir = Vector3.Lerp(transform.forward, dir, 5 * Time.deltaTime);
        // Lerping by 5 times the frame time moves the facing about 8% of the way per frame at 60
        // frames per second.
        transform.rotation = Quaternion.LookRotation(dir);
        dis = Vector3.Distance(pos, transform.position);
        // With MoveArea 2, a distance beyond 2 units uses the 0.45 smoothing time, a distance
        // between 0.6 and 2 uses the slower 0.8, and within 0.6 a random horizontal offset of up
        // to 1 unit per axis is added to the goal each frame.
        if (dis > MoveArea)
        {
            // vel is shared by all three calls and carried between frames, as SmoothDamp requires
            // for its velocity state.
            pos = Vector3.SmoothDamp(transform.position, pos, ref vel, tt1);
        }
        else if (dis > 0.3 * MoveArea)
        {
            pos = Vector3.SmoothDamp(transform.position, pos, ref vel, tt2);
        }
        else
        {
            rd = new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f));
            pos = Vector3.SmoothDamp(transform.position, pos + rd, ref vel, 0.5f);
        }

        transform.position = pos;
    }

    public void IsShowSprite(bool bshow)
    {
        transform.gameObject.SetActive(bshow);

    }
}
