/*
 * Shows a remaining count in a label at a fixed screen position; Init repeats the lookup and
 * position on each call.
 */
using UnityEngine;

public class UIMiningResidue : UIWindow
{
    public int Num { get; set; }
    private UILabel m_residue;

    private Vector3 m_pos = new Vector3(-543,-168,0);

    #region UIWindow 继承方法
    public override void Show()
    {
        base.Show();
        Init();
    }

    public override void Hide()
    {
        base.Hide();
    }
    #endregion


    private void Init()
    {
        m_residue = base.transform.FindChild("residueLabel").GetComponent<UILabel>();
        base.transform.localPosition = m_pos;
    }

    public void ChangeResidue(int num)
    {
        // Calling Init here makes the update work even before Show has run.
        Init();
        m_residue.text = num.ToString();
        Num = num;
    }

}
