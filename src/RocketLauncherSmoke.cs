/*
 * Adds a smoke object to the current level, shows it, and removes it two seconds later.
 */
using UnityEngine;

public class RocketLauncherSmoke : MonoBehaviour
{
    public void Init(Hero newHero)
    {
        newHero.levelCreator.AddToCurrentLevel(base.gameObject);
        base.gameObject.SetActive(value: true);
        // Invoke finds DestroyThis by its name string, so renaming that method silently stops the
        // removal.
        Invoke("DestroyThis", 2f);
    }

    public void DestroyThis()
    {
        Object.Destroy(base.gameObject);
    }
}
