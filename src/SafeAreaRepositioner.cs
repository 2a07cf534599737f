/*
 * Unity component whose only member is a public, serialized UiArea reference.
 */
using UnityEngine;

public class SafeAreaRepositioner : MonoBehaviour {

	public UiArea uiArea;
}
