/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using System.Xml.Serialization;

using UnityEngine;

public class XboxOneStorageManager : MonoBehaviour {

}
