/*
 * Plays a short head-jerk when the monster is hit. Flinch sets the monster's isFlinching flag and
 * tilts the neck to 16.4°, StopFlinching clears the flag 0.2 s later, and Update then eases the
 * neck back to 0° over another 0.2 s before disabling the component. While a Feeler's tongue is
 * moving, the hit aims it at the hero's belly-button point.
 */
using UnityEngine;

public class MonsterIsFlinching2 : MonoBehaviour
{
    public void Awake()
    {
        feeler = GetComponent<Feeler>();
    }

    public void Flinch()
    {
        monster.isFlinching = true;
        GetComponent<MonsterIsFlinching2>().enabled = false;
        Vector3 neckEulers = neck.transform.localEulerAngles;
        neckEulers.z = 16.4f;
        neck.transform.localEulerAngles = neckEulers;
        // Cancels a pending StopFlinching, so a repeated hit restarts the 0.2 s window instead of
        // letting the earlier one end it early.
        CancelInvoke();
        Invoke("StopFlinching", 0.2f);
        if (feeler != null)
        {
            if (feeler.state == FeelerState.RetractingTongue || feeler.state == FeelerState.ExtendingTongue)
            {
                feeler.MakeTongueLookAtPosition((Vector2)monster.hero.bellyButtonPoint.transform.position);
            }
        }
    }

    public void StopFlinching()
    {
        monster.isFlinching = false;
        healthyStartTime = Time.time;
        healthyEndTime = healthyStartTime + 0.2f;
        GetComponent<MonsterIsFlinching2>().enabled = true;
    }

    public void Update()
    {
        // For example, 0.1 s after StopFlinching the percentage is 0.5, which puts the neck midway
        // along the smooth-step at 8.2°.
        float healthyPercentage = (Time.time - healthyStartTime) / (0.2f);
        Quaternion incompleteRot = Quaternion.identity;
        if (feeler != null)
            incompleteRot = feeler.tongue.transform.rotation;
        Vector3 neckEulers = neck.transform.localEulerAngles;
        neckEulers.z = Mathf.SmoothStep(16.4f, 0.0f, healthyPercentage);
        neck.transform.localEulerAngles = neckEulers;
        if (feeler != null && feeler.state == FeelerState.RetractingTongue)
            feeler.tongue.transform.rotation = incompleteRot;
        if (Time.time >= healthyEndTime)
        {
            Vector3 v3New = neck.transform.localEulerAngles;
            v3New.z = 0.0f;
            neck.transform.localEulerAngles = v3New;
            GetComponent<MonsterIsFlinching2>().enabled = false;
        }
    }

    public Monster monster = null;
    public GameObject neck = null;
    public bool isFlinching = false;
    public float healthyStartTime = 0.0f;
    public float healthyEndTime = 0.0f;
    public Feeler feeler = null;
}
