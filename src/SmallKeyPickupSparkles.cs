/*
 * Short-lived pickup effect. Init registers it with the current level, shows it, and schedules
 * DestroyThis by name after 1.2 seconds.
 */
using UnityEngine;

public class SmallKeyPickupSparkles : MonoBehaviour
{
    #region METHODS
    public void Init(Hero newHero)
    {
        newHero.levelCreator.AddToCurrentLevel(gameObject);
        gameObject.SetActive(true);
        Invoke("DestroyThis", 1.2f);
    }

    public void DestroyThis()
    {
        Destroy(gameObject);
    }
    #endregion
}
