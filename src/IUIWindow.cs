/// <summary>
/// Windows that can show, hide and report their EUIType.
/// </summary>
public interface IUIWindow
{
    void Show();
    void Hide();
    EUIType GetUIType();
}
