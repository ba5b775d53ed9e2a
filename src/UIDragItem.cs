/*
 * Turns a horizontal drag on an item into a page flip of a parent moved by SpringPosition. OnDrag
 * sums the x movement once SetSpring has supplied the parent; on release SetPps moves
 * PlayerManager's CurPage by one and shifts the spring target by MoveValue, and a page change
 * plays a slide sound chosen by whether the object has an Item_PackageBox.
 */
using UnityEngine;

public class UIDragItem : MonoBehaviour {
    public float MoveValue;
    public int MaxPage;
    public int type;          //增加拖动音效时使用，1为装备栏，0为table栏
    Transform father = null;
    SpringPosition spring = null;
    public float Moveoffe = 0f;
    int OldPage;

    void Start()
    {
    }
    public void SetSpring(Transform obj)
    {
        father = obj;
        spring = obj.GetComponent<SpringPosition>();
    }
    void OnPress(bool bo)
    {
        if (bo)
            Moveoffe = 0;
        else
        {
            OldPage = PlayerManager.Instance.CurPage;
            // The page limit comes from PlayerManager, not from this component's MaxPage field.
            SetPps(ref PlayerManager.Instance.CurPage, PlayerManager.Instance.MaxPage);
            if (OldPage != PlayerManager.Instance.CurPage)
            {
                if (gameObject.GetComponent<Item_PackageBox>() != null)
                {
                    SoundManager.Instance.PlaySoundForce("beibao_huadong", false);
                }
                else
                {
                    SoundManager.Instance.PlaySoundForce("shuxing_huadong", false);
                }
            }
        }
    }

    void OnDrag(Vector2 ver)
    {
        if( father != null )
        {
            Moveoffe += ver.x;
        }
    }

    void SetPps(ref int CurPage,int MaxPage)
    {
        float Temp = Mathf.Abs(Moveoffe);
        if (spring == null)
            return;
        // Drags under 50 units keep the page and only re-enable the spring so it settles on its
        // current target.
        if (Temp < 50f)
        {
            spring.enabled = true;
            return;
        }
        // Example: Moveoffe -80 on page 2 with a limit of 3 gives page 3 and moves the target left
        // by MoveValue; on page 3 the page stays clamped and the target is unchanged.
        if (Moveoffe < 0)
        {
            CurPage = CurPage + 1;
            if (CurPage > MaxPage)
            {
                CurPage = MaxPage;
            }
            else
            {
                spring.target += new Vector3(-MoveValue, 0, 0);
            }
        }
        else
        {
            CurPage = CurPage - 1;
            if (CurPage < 0)
            {
                CurPage = 0;
            }
            else
            {
                spring.target += new Vector3(MoveValue, 0, 0);
            }
        }
        spring.enabled = true;
    }
}
