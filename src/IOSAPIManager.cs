/*
 * Declares an SDkInterface subclass that holds only a static base address string.
 */
using UnityEngine;

using com.game.proto;

public class IOSAPIManager : SDkInterface
{
   static string FirstUrl = "http://api.game-service.example";
  
}
