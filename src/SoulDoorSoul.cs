/*
 * Holds a serialized reference to an OldMan1 and has no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class SoulDoorSoul : MonoBehaviour 
{
    #region PUBLIC_VARS
    public OldMan1 oldMan;
    #endregion
}
