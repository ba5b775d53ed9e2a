/*
 * Receives UI events for controls, named by string or GameObject, plus drag moves, message-box
 * buttons, tip-check results and end notices.
 */
using UnityEngine;
public interface IUIController
{
    void OnUIEvent(string name, EUIEvent envent);
    void OnUIEvent(GameObject obj, EUIEvent envent);
    void OnUIDragEvent(string name, Vector2 delta, EUIEvent envent);
    void OnUIDragEvent(string name, Vector2 Move);
    void OnMessageBox(int index, EBtnType btnType);
    void OnCheckMessageTips(int type, bool bCheck, EBtnType btnType);
    void OnEnd(string name);
}
