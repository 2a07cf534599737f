/*
 * Moves toward the object tagged Hero at two units per second, following it as it moves; that
 * object is looked up once, in Start.
 */
using UnityEngine;

public class LifelessBolt : MonoBehaviour {

	public GameObject hero;
	
	public void Start () {
		this.hero = GameObject.FindGameObjectWithTag("Hero");
	}
	
	// Update is called once per frame
	public void Update () {
		transform.position = Vector3.MoveTowards(transform.position, hero.transform.position, Time.deltaTime * 2);
	}
}
