/*
 * In LateUpdate, after movement has run, holds the exclamation 0.2 units above its monster's
 * red-arrow point and destroys it once the monster is gone.
 */
using UnityEngine;

public class MonsterExclamationPositioner : MonoBehaviour
{
    public void LateUpdate()
    {
	if (gameObject.GetComponent<MonsterExclamation>().monster != null)
            transform.position = gameObject.GetComponent<MonsterExclamation>().monster.redArrowPosition.transform.position + new Vector3(0.0f, 0.2f, 0.0f);
        else 
            Destroy(gameObject);
    }
}
