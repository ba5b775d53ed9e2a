/*
 * Sets the child Icon sprite to iconID and the child Label text to descstring when desc is -1,
 * otherwise to DataManager's string for desc.
 */
using UnityEngine;


public class UINPCSelecLink : MonoBehaviour
{
    public void SetInfo(string iconID , int desc , string descstring)
    {
        transform.FindChild("Icon").GetComponent<UISprite>().spriteName = iconID;

        if (desc == -1)
        {
            transform.FindChild("Label").GetComponent<UILabel>().text = descstring;
        }
        else
        {
            transform.FindChild("Label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(desc);
        }
    }
}
