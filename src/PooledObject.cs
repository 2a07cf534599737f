/*
 * Returns a pooled object to its type's list on the PoolManager and deactivates it, ready for
 * reuse.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour
{
    public PoolManager poolManager;

    public PooledObjectType type;

    public void AddToPool()
    {
        // The type field picks the list, and floating texts also hide their anchor. An unknown
        // type logs a warning, but the object is still deactivated.
        switch (type)
        {
            case PooledObjectType.Coin:
                poolManager.coins.Add(GetComponent<Coin>());
                break;
            case PooledObjectType.FloatingText:
                {
                    FloatingText component = GetComponent<FloatingText>();
                    component.anchor.gameObject.SetActive(false);
                    poolManager.floatingTexts.Add(component);
                    break;
                }
            case PooledObjectType.HealthGlobe:
                poolManager.healthGlobes.Add(GetComponent<HealthGlobe>());
                break;
            case PooledObjectType.Soul:
                poolManager.souls.Add(GetComponent<Soul>());
                break;
            case PooledObjectType.ZaerieExplosion:
                poolManager.zaerieExplosions.Add(GetComponent<ZaerieExplosion>());
                break;
            case PooledObjectType.Heart:
                poolManager.hearts.Add(GetComponent<Heart>());
                break;
            default:
                Debug.LogWarning("Unable to add " + base.gameObject.name + " to pool", base.gameObject);
                break;
        }
        base.gameObject.SetActive(false);
    }
}
