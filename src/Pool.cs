/*
 * Object pool component that clones one inactive template and hands out inactive copies parked
 * under a parent transform. Init must run before GetObject or BackPool. Objects are handed out
 * from the front of the free list, and BackPool inserts returned objects at the front, so the most
 * recently returned one is reused first. When the list is empty the pool grows by two clones and
 * retries.
 */
using UnityEngine;
using System.Collections.Generic;

	public class Pool : MonoBehaviour {

		List<GameObject> freeObjs = new List<GameObject> ();
		
		GameObject _base;
		Transform _parent;
		int totalCount;
		string pName;
        public bool DestroyOnLoad = false;
		/// <summary>
		/// Clones are named with pName plus a running index and start inactive, so callers must
		/// activate the objects GetObject returns.
		/// </summary>
		GameObject Instan(Object o,Transform parent,int i)
		{
				GameObject g = ((GameObject)GameObject.Instantiate (o));
		       
				g.name = pName + i;
				g.transform.parent = parent;
				g.SetActive (false);
				return g;
		}

		/// <summary>
		/// 初始化。
		/// </summary>
		/// <param name="name">pool名字。</param>
		/// <param name="o">需要pool的对象</param>
		/// <param name="count">初始数量</param>
		/// <param name="parent">指定pool的parent.（可选）</param>
		public void Init(string name,Object o,int count,Transform parent)
		{
				_base = ((GameObject)GameObject.Instantiate (o));
				o = null;
				_base.name = pName;
		        _base.transform.parent = parent;
				_base.SetActive (false);
				_parent = parent;
				pName = name;
				totalCount = count;
				freeObjs.Clear ();
				for (int i=0; i<count; i++)
				{
						freeObjs.Add (Instan(_base,parent,i));
		    	}
		}


		/// <summary>
		/// 回池
		/// </summary>
		/// <param name="obj">Object.</param>
		public void BackPool(GameObject obj)
		{
			// A missing parent is only logged; the object is still reparented and stored.
			if(_parent==null)
			{
				Helper.LogError("this pool is error: "+obj.name);
			}
				obj.transform.parent = _parent;
                obj.transform.localPosition = Vector3.zero;
				obj.SetActive (false);
				freeObjs.Insert (0, obj);
		}

		/// <summary>
		/// 初始化。
        /// </summary>
        /// <param name="name">pool名字。</param>
		/// <param name="o">需要pool的对象</param>
        /// <param name="count">初始数量</param>
		public void Init(string name,Object o,int count)
		{
				Init(name,o,count, this.transform);
		}

        /// <summary>
        /// destroy pool and game Object.
        /// </summary>
        public void DestroyPool()
        {
            Destroy(this.gameObject);
            freeObjs.Clear();
        }

        /// <summary>
        /// Unregisters from PoolManager by name whenever the component is destroyed, including
        /// through DestroyPool.
        /// </summary>
        void OnDestroy()
        {
            UnitySingleton<PoolManager>.Instance.RemovePool(pName);
        }

		/// <summary>
		/// Gets the next free object from the pool.
		/// </summary>
		/// <returns>The object.</returns>
		public GameObject GetObject()
		{
				if (freeObjs.Count > 0)
				{
						GameObject g = freeObjs[0];
						freeObjs.RemoveAt(0);
						return g;
				}
				// For example, a pool created with 3 objects adds clones 3 and 4, and the
				// recursive call then returns clone 3.
				for (int i=totalCount;i<totalCount+2;i++)
				{
						freeObjs.Add (Instan(_base,_parent,i));
						
				}
				
				totalCount = totalCount + 2;
				return GetObject ();
		}

       
	}
