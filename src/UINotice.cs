/*
 * Shows two notice texts from the game configuration in touchable tables: UpdateStr in the upper
 * one and NoticeStr in the lower one. The widgets and texts are set up in Awake, before Show.
 * BtnClose first starts SDK login when GameApp's bHaveUp flag is set, then clears the flag so one
 * set flag gives one login, and then hides.
 */
using System;
using UnityEngine;

public class UINotice : UIWindow
{
    private UILabel label_Up;
    private UILabel label_Down;
    private UITable tabel_Up;
    private UITable tabel_Down;
    private bool bInit;

    private void Awake()
    {
        bInit = true;
        tabel_Up = base.transform.FindChild("notice_upPanel/tabel").GetComponent<UITable>();
        tabel_Down = base.transform.FindChild("notice_downPanel/tabel").GetComponent<UITable>();
        label_Up = base.transform.FindChild("notice_upPanel/tabel/label_notice").GetComponent<UILabel>();
        label_Down = base.transform.FindChild("notice_downPanel/tabel/label_notice").GetComponent<UILabel>();
        label_Down.text = UnitySingleton<GameApp>.Instance.Gameconfigure.NoticeStr.Str;
        label_Up.text = UnitySingleton<GameApp>.Instance.Gameconfigure.UpdateStr.Str;
        // Adds colliders sized to each table's widgets.
        NGUITools.AddWidgetCollider(tabel_Down.gameObject);
        NGUITools.AddWidgetCollider(tabel_Up.gameObject);
    }

    public override EUIType GetUIType()
    {
        return EUIType.UINOTICE;
    }

	public override void OnUIEvent(string name,EUIEvent envent){
		EUIEvent curE = envent;
		switch(curE){
			case EUIEvent.OnClick:
			_OnClick(name);
			break;
		}
	}

    private void _OnClick(string name)
    {
        switch (name)
        {
            case "BtnClose":
                if (UnitySingleton<GameApp>.Instance.bHaveUp)
                {
                    UnitySingleton<AllSDKManager>.Instance.Login();
                    UnitySingleton<GameApp>.Instance.bHaveUp = false;
                }
                this.Hide();
                break;
            default: break;
        }
    }

    /// <summary>
    /// Splits on each literal backslash-n pair and rejoins with real line breaks, adding one after
    /// every piece. For example, a\nb becomes a, break, b, break. Any ^ in the text is split as
    /// well, but only if a backslash-n is present.
    /// </summary>
    private string GetNoticeStr(string str)
    {
        if (str.IndexOf("\\n") != -1)
        {
            str = str.Replace("\\n", "^");
            string[] strs = str.Split('^');
            str = string.Empty;
            for (int j = 0; j < strs.Length; j++)
            {
                str += strs[j] + "\n";
            }
        }

        return str;
    }

	public override void Show(){
		base.Show();
	}

	public override void Hide(){
		base.Hide();
	}
}
