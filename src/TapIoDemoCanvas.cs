/*
 * Removes its own GameObject as soon as it wakes, so that canvas never stays in a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapIoDemoCanvas : MonoBehaviour
{
	void Awake()
	{
        Destroy(gameObject);
	}
}
