/*
 * An empty component that declares no fields or behavior.
 */
using UnityEngine;
using SA.iOS.System;

public class IosNativeHelper : MonoBehaviour
{

}
