/*
 * Shows an icon with an overlay sprite whose fillAmount draws a partial fill. Each setter runs
 * Init first if needed, so calls made before Awake, such as on an inactive object, still find the
 * children.
 */
using UnityEngine;

public class UIFill : MonoBehaviour
{
    UISprite Icon;
    UISprite Mark;

    bool bInit=false;

    private void Awake()
    {
        Init();        
    }

    public void Init()
    {
        Icon = transform.FindChild("icon").GetComponent<UISprite>();

        Mark = transform.FindChild("mark").GetComponent<UISprite>();

        bInit = true;
    }

    public void SetIcon(string icon)
    {
        if (!bInit)
        {
            Init();
        }
        Icon.spriteName = icon;
    }

    public void SetActive(bool b)
    {
        if (!bInit)
        {
            Init();
        }
        gameObject.SetActive(b);
    }

    public void SetFill(float fill)
    {
        if (!bInit)
        {
            Init();
        }
        Mark.fillAmount = fill;
    }

}
