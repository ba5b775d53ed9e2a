using com.game.data;
using com.game.vo;
using UnityEngine;
using com.game.utils;
using com.game.protocol;
using com.game.manager;
using com.game.module.core;
/// <summary>
/// Start and Update are empty, so this component does nothing per frame.
/// </summary>
public class TradeManager : MonoBehaviour
{  
    void Start()
    {
    }
    void Update()
    {
    }
}
