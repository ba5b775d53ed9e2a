/*
 * Holds one cost slot: the goods id it shows and its UI transform.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
    public class StartLevelUp
    {
        public int id;
        public Transform obj;
    }
