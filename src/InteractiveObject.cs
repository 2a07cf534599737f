/*
 * Component holding only one GameObject reference, interactiveTextPoint, for other code to read.
 */
using System;
using UnityEngine;

[Serializable]
public class InteractiveObject : MonoBehaviour
{
	public GameObject interactiveTextPoint;
}
