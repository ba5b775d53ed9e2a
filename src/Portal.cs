/*
 * Declares a BaseObject subtype that adds no members of its own.
 */
using UnityEngine;

public class Portal : BaseObject {

}
