/*
 * Shows the guide fairy and its speech text at a screen corner chosen by GuideData.Fairy.
 * InitCompent looks up child objects once. ShowGuideSp then sets the anchor, positions and
 * rotations before showing the window.
 */
using UnityEngine;

public class UIGuideSp : UIWindow
{
    bool bInit;
    Transform tran;
    GameObject TalkObj;
    GameObject SpObj;
    GameObject TalkBg;
    UILabel TalkLabel;
    UIAnchor Anchor;

    /// <summary>
    /// Default fairy and speech positions for the bottom-left side; the Right pair serves
    /// bottom-right.
    /// </summary>
    Vector3 leftV3 = new Vector3(106, 216);
    Vector3 leftTalkV3 = new Vector3(185, 210);

    Vector3 RightV3 = new Vector3(-130, 185);
    Vector3 RightTalkV3 = new Vector3(-227, 206);

    void InitCompent()
    {
        if (!bInit)
        {
            bInit = true;
            tran=transform.FindChild("Tran");
            TalkObj = tran.transform.FindChild("Talk").gameObject;
            SpObj = tran.transform.FindChild("bg").gameObject;
            TalkBg = TalkObj.transform.FindChild("talkbg").gameObject;
            TalkLabel = TalkObj.transform.FindChild("TaklLabel").GetComponent<UILabel>();
            Anchor = transform.GetComponent<UIAnchor>();
        }
    }

    public void ShowGuideSp(GuideData data)
    {
        
        InitCompent();

        // Fairy 1 anchors bottom-left and 2 bottom-right; any other value keeps the last layout
        // and only updates the text. A zero FairyPosX selects the default speech position,
        // otherwise FairyPosX and FairyPosY are used.
        switch (data.Fairy)
        {
            case 1:
                Anchor.side = UIAnchor.Side.BottomLeft;
                tran.localPosition = leftV3;
                if (data.FairyPosX == 0)
                {
                    TalkObj.transform.localPosition = leftTalkV3;
                }
                else
                {
                    TalkObj.transform.localPosition = new Vector3(data.FairyPosX, data.FairyPosY);
                }
                
                // The left layout gives the sprite and speech background a Y-axis rotation; the
                // right layout resets both to identity.
                SpObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
                TalkBg.transform.localRotation = new Quaternion(0, 180, 0, 0);
                break;
            case 2:
                Anchor.side = UIAnchor.Side.BottomRight;
                tran.localPosition = RightV3;
                if (data.FairyPosX == 0)
                {
                    TalkObj.transform.localPosition = RightTalkV3;
                }
                else
                {
                    TalkObj.transform.localPosition = new Vector3(data.FairyPosX, data.FairyPosY);
                }
                SpObj.transform.localRotation = Quaternion.identity;
                TalkBg.transform.localRotation = Quaternion.identity;
                break;
        }
        TalkLabel.text = UnitySingleton<DataManager>.Instance.GetString(data.FairyStrID);
        Show();

    }

}
