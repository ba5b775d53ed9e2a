using UnityEngine;

using com.game.proto;
using META.MiniJSON;
using com.game.manager;

/// <summary>
/// iOS SDK entry. Only the base URL is defined here.
/// </summary>
public class IOSAPIManager : SDkInterface
{
   static string FirstUrl = "http://api.game-service.example";
  
}
