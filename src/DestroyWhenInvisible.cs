/*
 * Destroys its GameObject when its renderer is no longer seen by any camera. This needs a Renderer
 * on the same object.
 */
using UnityEngine;

public class DestroyWhenInvisible : MonoBehaviour {
	
	public void OnBecameInvisible () {
		Destroy(this.gameObject);
	}
}
