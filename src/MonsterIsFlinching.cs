using UnityEngine;

/// <summary>
/// Added to a monster when a fireball hits it: the monster flinches for a moment, then the
/// component removes itself, so repeated hits do not pile components up.
/// </summary>
public class MonsterIsFlinching : MonoBehaviour
{
    public Monster monster;
    public float duration = 0.2f;

    public void Awake()
    {
        monster = GetComponent<Monster>();
        if (monster != null)
        {
            monster.isFlinching = true;
        }
        Invoke("StopFlinching", duration);
    }

    public void StopFlinching()
    {
        if (monster != null)
        {
            monster.isFlinching = false;
        }
        Destroy(this);
    }
}
