/*
 * Reuses every serializable save field of WiiUDataClass, unchanged, under a separate type.
 */
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class XboxOneDataClass : WiiUDataClass {
}
