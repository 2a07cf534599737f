/*
 * Walks a monster along its facing at baseMoveSpeed until it is within 0.1 units of a target's x,
 * on the side approached from startSpot. It then turns off walking and itself and, if a cutscene
 * controller is set, ends the current event and starts the next sequence.
 */
using UnityEngine;

public class MonsterIsWalkingToTarget : MonoBehaviour
{
    public void Update()
    {
        Vector3 pos = monster.transform.position;
        pos.x += (transform.localScale.x >= 0f ? monster.baseMoveSpeed : -monster.baseMoveSpeed) * Time.deltaTime;
        monster.transform.position = pos;

        // For example, with startSpot.x at 0 and the target at x 5, the walk stops once x reaches
        // 4.9; if startSpot.x equals the target's x, neither test holds and the walk goes on.
        if (((startSpot.x > target.transform.position.x) && (transform.position.x <= target.transform.position.x + 0.1f))
            || ((startSpot.x < target.transform.position.x) && (transform.position.x >= target.transform.position.x - 0.1f)))
        {
            if (cutsceneController != null)
            {
                cutsceneController.cutscene.isPlayingEvent = false;
                cutsceneController.BeginNextSequence();
            }

            GetComponent<MonsterIsWalking>().enabled = false;
            GetComponent<MonsterIsWalkingToTarget>().enabled = false;
        }
    }

    public Vector3 startSpot;
    public GameObject target = null;
    public Monster monster = null;
    public CutsceneController cutsceneController = null;
}
