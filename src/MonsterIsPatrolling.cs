/*
 * Drives a monster's back-and-forth patrol. Each frame it probes ahead for a wall or spikes and
 * below-ahead for ground, then either moves the monster along its facing or starts a turn. A turn
 * disables this component and walking, then pending invokes run TurnAround after 1–1.3 s and
 * BeginPatrolling 0.5–1 s after that. Visibility also toggles the component. A Bloat patrols only
 * in its Patrolling state.
 */
using UnityEngine;

public class MonsterIsPatrolling : MonoBehaviour
{
    public void Awake()
    {
        monster = GetComponent<Monster>();
        isWalking = GetComponent<MonsterIsWalking>();
        isTurning = false;
        bloat = GetComponent<Bloat>();
        fireMage = GetComponent<FireMage>();
    }

    public void Update()
    {
        if (monster.monsterIsStunned.isStunned)
            return;

            if (bloat && bloat.state != BloatState.Patrolling)
                return;

            if (!monster.isFlinching)
            {
                // check if forward is wall
                if (monster.monsterBodyCheck != null && monster.futureFloorCheck != null)
                {
                    // Mask 257 sets bits 0 and 8, so only colliders on layers 0 and 8 are seen at
                    // the body probe; any layer-8 hit, or a Block or Spikes tag, counts as an
                    // obstacle.
                    Collider2D col = Physics2D.OverlapPoint(new Vector2(monster.monsterBodyCheck.transform.position.x, monster.monsterBodyCheck.transform.position.y), 257);
                    if (col != null)
                    {
                        if (col.gameObject.layer == 8 || col.gameObject.tag == "Block" || col.gameObject.tag == "Spikes")
                        {
                            TurnAroundInAMoment();
                            return;
                        }
                    }


                    // check if forward is ground
                    col = Physics2D.OverlapPoint(new Vector2(monster.futureFloorCheck.transform.position.x, monster.futureFloorCheck.transform.position.y), 1);
                    // Ground ahead counts only when the collider under the future-floor point is
                    // tagged Block; no hit or any other tag means a ledge and triggers a turn.
                    if (col != null && col.gameObject.CompareTag("Block"))
                    {
                        if (isWalking != null && !isWalking.enabled)
                        {
                            isWalking.enabled = true;
                        }

                        float moveSpeed = 0f;
                        if (fireMage)
                        {
                            // ssh is recreated in OnEnable, so after every re-enable a fire mage's
                            // speed climbs from 0 toward baseMoveSpeed along a smooth-step.
                            moveSpeed = Mathf.SmoothStep(0f, monster.baseMoveSpeed, ssh.GetPercentage());
                        }
                        else
                        {
                            moveSpeed = monster.baseMoveSpeed;
                        }

                        if (monster.iciclesAreActive)
                            moveSpeed *= 0.5f;

                        Vector3 pos = monster.transform.position;
                        // Direction follows the sign of localScale.x: a non-negative scale moves
                        // right, for example speed 2 over a 0.02 s frame adds 0.04 to x, and a
                        // negative scale moves left.
                        pos.x += (transform.localScale.x >= 0f ? moveSpeed : -moveSpeed) * Time.deltaTime;
                        monster.transform.position = pos;
                    }
                    else
                    {
                        TurnAroundInAMoment();
                    }                    
                }
            }
    }

    public void TurnAroundInAMoment()
    {
        if (bloat && bloat.state != BloatState.Patrolling)
            return;

        isTurning = true;

        // Dropping earlier pending invokes keeps only one turn sequence scheduled.
        CancelInvoke();
        Invoke("TurnAround", Random.Range(1.0f, 1.3f));
        // Invoke still fires on a disabled MonoBehaviour, so the scheduled TurnAround runs even
        // though patrolling stops here.
        GetComponent<MonsterIsPatrolling>().enabled = false;

        if (isWalking != null)
        {
            isWalking.enabled = false;
        }
    }

    public void TurnAround()
    {
        // While the monster is stunned, the turn is dropped and BeginPatrolling is not scheduled.
        if (monster && monster.monsterIsStunned && monster.monsterIsStunned.isStunned)
            return;

        CancelInvoke();

        GetComponent<MonsterIsPatrolling>().enabled = false;

        ObjectIsFlipping objectIsFlipping = GetComponent<ObjectIsFlipping>();

        // Flips to the side opposite the current scale sign, unless a flip that way is already
        // running.
        if (transform.localScale.x < 0.0f)
        {
            if (!objectIsFlipping.enabled || !objectIsFlipping.flippingToPositive)
            {
                objectIsFlipping.FlipToPositive();
            }

        }
        else
        {
            if (!objectIsFlipping.enabled || objectIsFlipping.flippingToPositive)
            {
                objectIsFlipping.FlipToNegative();
            }
        }

        Invoke("BeginPatrolling", Random.Range(0.5f, 1f));
    }

    public void BeginPatrolling()
    {
        if (bloat && bloat.state != BloatState.Patrolling)
            return;

        isTurning = false;
        GetComponent<MonsterIsPatrolling>().enabled = true;
    }

    public void OnBecameVisible()
    {
        GetComponent<MonsterIsPatrolling>().enabled = true;
    }

    public void OnBecameInvisible()
    {
        GetComponent<MonsterIsPatrolling>().enabled = false;
    }

    public void OnDisable()
    {
        if (isWalking != null)
        {
            isWalking.enabled = false;
        }
    }
    public void OnEnable()
    {
        timeEnabled = Time.time;
        // create smooth-step curve for fire mage's patrol speed if it's a firemage
        if (GetComponent<FireMage>() != null)
        {
            ssh = SmoothStepHelper.CreateWithDuration(1.0f);
        }
    }

    public Monster monster = null;
    public MonsterIsWalking isWalking = null;
    public bool isTurning = false;
    public float timeEnabled = 0.0f;
    public SmoothStepHelper ssh;
    public FireMage fireMage = null;
    public Bloat bloat = null;
}
