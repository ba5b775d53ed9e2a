/*
 * Window that shows another player's role info through a child UIRoleInfo panel. ShowRoleInfo
 * calls Show first because Show runs InitCompent. On its first call InitCompent looks up
 * RolePanel; on later calls it resets CurPanel to 1 and reactivates the panel.
 */
using UnityEngine;

public class UICheckInfo : UIWindow
{
    private UIRoleInfo RolePanel;

    bool bInit = false;
    int CurPanel = 1;

    # region built-in

    void InitCompent()
    {
        if (bInit)
        {
            CurPanel = 1;
            RolePanel.gameObject.SetActive(true);
            return;
        }
        bInit = true;
        RolePanel = transform.FindChild("RolePanel").GetComponent<UIRoleInfo>();
    }

    public override void Show()
    {
        InitCompent();
        base.Show();
    }

    public override void Hide()
    {
        // Destroys the panel's model, then deactivates the window directly rather than through
        // base.Hide.
        if (RolePanel != null)
        {
            RolePanel.DestroyModel();
        }
        gameObject.SetActive(false);
    }

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (envent)
        {
            case EUIEvent.OnClick:
                _OnClick(name);
                break;
        }
    }

    void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_Close":
                Hide();
                break;
        }
    }

    #endregion

    #region api

    public void ShowRoleInfo(Player Role)
    {
        Show();
        RolePanel.Show(Role);
    }
    public override EUIType GetUIType()
    {
        return EUIType.UICheckInfo;
    }
    #endregion
}
