/*
 * Links a body part to its boss and fire effect; the damage methods have empty bodies.
 */
using UnityEngine;

public class BossBody : MonoBehaviour
{
    public Boss boss;
    public BossBodyOnFire onFire;

    public void DealDamage(int amount)
    {
    }

    public virtual void DealDamageAndStuff(int amount, Vector3 positionHit, bool flinch, bool isCrit)
    {
    }
}
