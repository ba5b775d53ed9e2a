/*
 * Holds the name and damage labels of one rank row; Init finds them by child name on its first
 * call, and isnit blocks repeat lookups.
 */
using UnityEngine;

public class CityWarHurtRank : MonoBehaviour
{

    public UILabel sname;
    public UILabel shurt;

    private bool isnit;

    void Start()
    {
    
    }
	// Update is called once per frame
	void Update () { }

    public void Init()
    {
        if (!isnit)
        {
            isnit = true;
            sname = transform.FindChild("labelRank").gameObject.GetComponent<UILabel>();
            shurt = transform.FindChild("labelhurt").gameObject.GetComponent<UILabel>();
        }
    }
}
