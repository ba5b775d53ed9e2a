/*
 * Caches the child label "Wayname" in Awake; SetWayName writes text into it and relies on Awake
 * having run.
 */
using UnityEngine;

public class PresgeteWaybtn : MonoBehaviour {
    private bool inte = false;
    public int npcnumber=0;
    private UILabel Wayname; 
    void Awake()
    {
        InComete();
    }
    void InComete()
    {
        if (!inte)
        {
            inte = true;
            Wayname = transform.FindChild("Wayname").GetComponent<UILabel>();
        }
    }
    public void SetWayName(string  item)
    {
        Wayname.text = item;
    }

}
