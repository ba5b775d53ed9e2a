using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Change-line (channel) window. It lists the lines of the current map that the server sent in
/// ResMapLinesMessage (DataManager.lineInfoList), numbered from 1; clicking one asks the server to
/// move the player to that line.
/// </summary>
public class UI_ChangeLine : UIWindow
{
    bool bInit = false;
    UIGrid lineGrid;
    Transform lineItem;
    List<GameObject> lineObjs = new List<GameObject>();

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        lineGrid = transform.FindChild("LineGrid").GetComponent<UIGrid>();
        lineItem = transform.FindChild("LineItem");
        lineItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds one button per line ("Line_1", "Line_2", ...) and opens the window.
    /// </summary>
    public override void Show()
    {
        InitCompent();
        for (int i = 0; i < lineObjs.Count; i++)
        {
            GameObject.Destroy(lineObjs[i]);
        }
        lineObjs.Clear();
        int count = UnitySingleton<DataManager>.Instance.lineInfoList.Count;
        for (int i = 0; i < count; i++)
        {
            Transform target = GameObject.Instantiate<Transform>(lineItem);
            target.name = "Line_" + (i + 1);
            target.parent = lineGrid.transform;
            target.localScale = Vector3.one;
            target.localPosition = Vector3.zero;
            target.FindChild("Label").GetComponent<UILabel>().text = (i + 1).ToString();
            UIEventSend send = target.GetComponent<UIEventSend>();
            if (send == null)
            {
                send = target.gameObject.AddComponent<UIEventSend>();
            }
            send.uiController = this;
            target.gameObject.SetActive(true);
            lineObjs.Add(target.gameObject);
        }
        lineGrid.repositionNow = true;
        base.Show();
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        if (envent != EUIEvent.OnClick)
            return;
        if (name == "Btn_Close")
        {
            Hide();
        }
        else if (name.StartsWith("Line_"))
        {
            int line;
            if (int.TryParse(name.Substring(5), out line))
            {
                UnitySingleton<NetManager>.Instance.SendReqChangeLineMessage(line);
            }
            Hide();
        }
    }
}
