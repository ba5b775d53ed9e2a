/// <summary>
/// Members take implicit values from 0 upward, so reordering changes every stored number.
/// </summary>
public enum EUIEvent
{
    OnClick,
    OnMouseOver,
    OnMouseOut,
    OnPress,
    OnRelease,
    OnDoubleClick,
    OnPopChange,
    OnPopSelect,
    OnDrag,
    OnDragUnPress,
    OnDragUp,
    OnDragFinish,
    OnHint,
    OnClose,
    ShowCommonTip,
    /// <summary>
    /// Other names of the click that windows switch on; UIEventSend sends OnClick.
    /// </summary>
    Click = OnClick,
    OnUIClick = OnClick,
    Button = OnClick
}
