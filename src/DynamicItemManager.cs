/*
 * Pools item Transforms in a shown list and a hidden list so they can be recycled rather than
 * destroyed. HideDate refills the hidden list from a parent's children, InitDate takes hidden
 * items back or clones a template when none remain, and HideOneDate and ChangeJoinWarFighter
 * return single shown items to the hidden list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DynamicItemManager : MonoBehaviour
{
	
	public List<Transform> ItemlistHide;
	
	public List<Transform> ItemlistShow;
	
	public 	DynamicItemManager()
	{
		ItemlistHide = new List<Transform>();
		ItemlistShow = new List<Transform>();
	}
	
	/// <summary>
	/// A reused item keeps its current parent and position; only a new clone is put under par at
	/// the origin with unit scale. The name is objname plus id, e.g. "row" and 3 give "row3".
	/// </summary>
	public Transform InitDate(Transform par, Transform item , int id, string objname)
	{
		Transform itemnew;
		
		if(ItemlistHide.Count > 0)
		{
			ItemlistHide[0].gameObject.SetActive(true);
			ItemlistHide[0].name = objname + id.ToString();
			itemnew = ItemlistHide[0];
			
			ItemlistShow.Add(ItemlistHide[0]);
			ItemlistHide.RemoveAt(0);
		}
		else
		{
			GameObject IT = (GameObject)GameObject.Instantiate(item.gameObject);
			IT.transform.parent = par;
			IT.transform.localScale = Vector3.one;
			IT.transform.localPosition = Vector3.zero;
			
			IT.gameObject.SetActive(true);
			IT.name = objname + id.ToString();
			
			itemnew = IT.transform ;
			
			ItemlistShow.Add(IT.transform);
		}
		
		return itemnew;
	}
	
	public void HideDate(Transform par)
	{
		
		ItemlistHide.Clear();
		ItemlistShow.Clear();
		
		int max = par.childCount;
		for(int i = 0; i < max ; i ++)
		{
			par.GetChild(i).gameObject.SetActive(false);
			ItemlistHide.Add(par.GetChild(i));
		}
		
	}
	
	public void HideOneDate(int iddex)
	{
		if(ItemlistShow.Count > iddex)
		{
			Transform trans = ItemlistShow[iddex];

            if (trans.GetComponent<UIToggle>() != null)
            {
                trans.GetComponent<UIToggle>().value = false;
            }
			
			ItemlistShow[iddex].gameObject.SetActive(false);
			
			ItemlistShow.RemoveAt(iddex);
			
			ItemlistHide.Add(trans);
		}
	}
	
	/// <summary>
	/// Stops at the first match, because HideOneDate shortens the list being walked.
	/// </summary>
	public void ChangeJoinWarFighter(long id)
	{
		int max = ItemlistShow.Count;
		Item_TradeMember Itemtrade;
		for(int i = 0 ; i < max ; i ++)
		{
			Itemtrade = ItemlistShow[i].GetComponent<Item_TradeMember>();
			if(Itemtrade != null && Itemtrade.playerID == id)
			{
				HideOneDate(i);
				break;
			}
		}
	}
	
}
