/*
 * An empty component that declares no fields or behavior.
 */
using UnityEngine;
public class IsWindowsStore : MonoBehaviour
{
}
