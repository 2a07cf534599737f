/*
 * Destroys its own GameObject on its first Update, one frame after it becomes active.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour {
	
	public void Update () {
		Destroy(this.gameObject);
	}
}
