/*
 * Declares an SDkInterface subclass that adds no members of its own.
 */
using UnityEngine;


public class IOSXINMASDKManager : SDkInterface
{
}
