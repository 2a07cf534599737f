/*
 * Empty component class that declares no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class EditControlsGUIElement : MonoBehaviour {

}
