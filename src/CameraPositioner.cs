/*
 * While a hero overlaps this trigger, the camera container's follow target is reparented to the
 * anchor object instead of the hero. On exit it goes back to the hero.
 */
using UnityEngine;

public class CameraPositioner : MonoBehaviour
{
    public BoxCollider2D box;
    public GameObject target;


    public void OnTriggerEnter2D(Collider2D coll)
    {
        Hero hero = coll.gameObject.GetComponent<Hero>();
        Vector3 pos = target.transform.position;
        // Only the anchor's height follows the hero. Its x and z stay where the scene placed them.
        pos.y = hero.transform.position.y;
        target.transform.position = pos;
        hero.ui.cameraContainer.target.transform.parent = target.transform;
        hero.ui.cameraContainer.target.transform.localPosition = Vector3.zero;
    }

    public void OnTriggerExit2D(Collider2D coll)
    {
        Hero hero = coll.gameObject.GetComponent<Hero>();
        hero.ui.cameraContainer.target.transform.parent = hero.transform;
        hero.ui.cameraContainer.target.transform.localPosition = Vector3.zero;
    }
}
