/*
 * A component with no fields or behaviour of its own.
 */
using UnityEngine;

class SteamManager : MonoBehaviour {
}
