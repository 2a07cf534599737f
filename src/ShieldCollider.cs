/*
 * Keeps a shield's collider under the SHIELD_COLLIDERS object instead of the shield, and moves it
 * onto the shield every LateUpdate, mirroring it when the hero faces left.
 */
using UnityEngine;

public class ShieldCollider : MonoBehaviour {
    public Shield shield;

    public void Awake()
    {
        // Needs an object tagged SHIELD_COLLIDERS to exist when this wakes.
        transform.parent = GameObject.FindWithTag("SHIELD_COLLIDERS").transform;
    }

    public void LateUpdate()
    {
        UpdatePosition();
    }// end LateUpdate()

    public void UpdatePosition()
    {
        transform.position = shield.transform.position;
        Vector3 lScale = transform.localScale;
        // A negative hero x scale means facing left, so x becomes -1 and the angles are negated; a
        // shield at z 30 becomes -30.
        lScale.x = shield.hero.transform.localScale.x >= 0 ? 1 : -1;
        transform.localScale = lScale;
        transform.localEulerAngles = (shield.hero.transform.localScale.x >= 0) ? shield.transform.localEulerAngles : -shield.transform.localEulerAngles;
    }
}
