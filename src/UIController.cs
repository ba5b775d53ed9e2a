/*
 * Base for UI handlers: it implements IUIController with empty virtual callbacks, so widgets such
 * as UIEventSend, UIDragControl and UICheckTips can call any of them, and a subclass overrides
 * only the ones it reacts to.
 */
using UnityEngine;

public class UIController : MonoBehaviour,IUIController
{
    #region IUIController
    public virtual void OnUIEvent(string name, EUIEvent envent)
    {

    }
    public virtual void OnUIEvent(GameObject obj, EUIEvent envent)
    {

    }
    public virtual void OnUIDragEvent(string name, Vector2 delta, EUIEvent envent)
    {

    }
    public virtual void OnUIDragEvent(string name, Vector2 Move)
    {
        
    }
    /// <summary>
    /// Page滑动结束
    /// </summary>
    /// <param name="CurrentPage">滑动的终点Page</param>
    public virtual void OnPageMoveEnd(int CurrentPage)
    {

    }
    public virtual void OnEnd(string name)
    {
    }
    public virtual void OnUpdatePage(int index)
    {
        
    }
    public virtual void OnMessageBox(int index,EBtnType btnType)
    {
        
    }
    /// <summary>
    /// Called by UICheckTips with the dialog's type id, whether its box was ticked, and OK or
    /// Cancel.
    /// </summary>
    public virtual void OnCheckMessageTips(int type,bool bCheck, EBtnType btnType)
    {
        
    }
    #endregion    

}
