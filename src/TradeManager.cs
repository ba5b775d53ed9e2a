/*
 * MonoBehaviour component whose Start and Update hooks are both empty.
 */
using UnityEngine;
public class TradeManager : MonoBehaviour
{  
    void Start()
    {
    }
    void Update()
    {
    }
}
