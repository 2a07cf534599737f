/*
 * An empty component that declares no fields or behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;

public class iPhone_65_ViewportResizer : MonoBehaviour {
}
