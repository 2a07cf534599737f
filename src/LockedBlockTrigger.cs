/*
 * Plays a door-unlock sequence as a phased animation driven by one shared timer, ssh, which each
 * phase replaces. Unlock records the starting positions, starts phase 1, plays sounds, writes a
 * combat log entry and emits key sparks. Update then grows the key and moves it into place, waits,
 * hides the key and raises the door parent by 2.66 units while sparks emit, and finally disables
 * itself. MoveDoorUpForOldMan skips straight to the two-second rise.
 */
using UnityEngine;

public class LockedBlockTrigger : MonoBehaviour
{
    [Header ("HerColliderProhibitedArea")]
    public GameObject prohibitedArea;

    public float duration0;
    public float duration1;
    public float duration2;
    public float duration3;
    public SmoothStepHelper ssh;
    public Vector3 origPosition;
    public GameObject key;
    public GameObject keyCover;
    public ParticleSystem sparks;
    public ParticleSystem keySparks;

    public int phase;

    public Hero hero;
    public Vector3 heroOrigPosition;
    public Vector3 keyOrigPosition;
    public Vector3 keyOrigLocalPosition;

    public bool keySparksHaveEmitted;

    public AudioSource openingSound;
    public AudioSource keyUnlockingSound;
    public AudioSource keyGoingIntoDoorSound;
    public AudioSource keyAboutToOpenDoorSound;

    public void Unlock (Hero newHero)
    {
        hero = newHero;
        heroOrigPosition = hero.transform.position;
        keyOrigPosition = key.transform.position;
        keyOrigLocalPosition = key.transform.localPosition;
        // The parent's position is saved because phase 3 raises the parent, not this trigger.
        origPosition = transform.parent.position;
        gameObject.GetComponent<BoxCollider2D> ().enabled = false;
        ssh = SmoothStepHelper.CreateWithDuration (duration0);
        phase = 1;
        // The key starts at zero scale so phase 1 grows it from nothing.
        key.transform.localScale = new Vector3 (0f, 0f, 1f);
        key.gameObject.SetActive (true);
        enabled = true;

        hero.ui.vm.PlaySoundEffect (keyAboutToOpenDoorSound);

        var sb = new System.Text.StringBuilder ();
        sb.Append (LanguageManager.GetString ("Combat_YouUsedAKeyAndUnlockedTheDoor"));
        // The placeholders become a color tag built from SmallKey.fontColor.
        sb.Replace ("%COLOR_ON%", "<color=" + SmallKey.fontColor + ">");
        sb.Replace ("%COLOR_OFF%", "</color>");
        hero.ui.combatLog.AddEntryWithTextures (sb.ToString (), hero.ui.combatLog.doorTexture, null, null);

        EmitKeySparks ();
        // The event counter rises only when the current room is AttackOfTheZaeries.
        if (hero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom> ().prefab == LevelCreatorRoomPrefab.AttackOfTheZaeries)
        {
            hero.eventsCompleted++;
        }


        prohibitedArea.SetActive (false);
    }

    public void Update ()
    {
        // ssh must be set before this component is enabled, because it is read on every frame,
        // even in phase 0.
        var t = ssh.GetPercentage ();
        switch (phase)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    keyCover.SetActive (true);
                    var scale = Mathf.SmoothStep (0f, 1.176471f, t);
                    key.transform.localScale = new Vector3 (scale, scale, 1f);
                    // The key travels from the hero's recorded position to its own original
                    // position.
                    key.transform.position = Vector3.Lerp (heroOrigPosition, keyOrigPosition, Mathf.SmoothStep (0f, 1f, t));

                    // Adjust Key Scale
                    var bs = key.transform.localScale;
                    // This overrides the X set above: at t=0 the scale is (1.176471, 0), and at
                    // t=1 it is (0.95, 1.176471).
                    bs.x = Mathf.SmoothStep (1.176471f, 0.95f, t);
                    key.transform.localScale = bs;


                    // Moving to the next phase depends on ssh.endTime, and each new phase gets a
                    // new timer with its own duration.
                    if (Time.time >= ssh.endTime)
                    {
                        phase += 1;
                        ssh = SmoothStepHelper.CreateWithDuration (duration2);
                        hero.ui.vm.PlaySoundEffect (keyGoingIntoDoorSound);
                    }
                    break;
                }
            case 2:
                {
                    // Phase 2 only waits out duration2 before the door starts to open.
                    if (Time.time >= ssh.endTime)
                    {
                        phase += 1;
                        ssh = SmoothStepHelper.CreateWithDuration (duration3);
                        key.SetActive (false);
                        keyCover.SetActive (false);
                        hero.levelCreator.AddToCurrentLevel (sparks.gameObject);
                        sparks.enableEmission = true;
                        hero.ui.vm.PlaySoundEffect (openingSound);
                    }
                    break;
                }
            case 3:
                {
                    var v3 = transform.parent.position;
                    // Only Y changes. For example, from 1.0 the door reaches 2.33 halfway and 3.66
                    // at the end.
                    v3.y = Mathf.SmoothStep (origPosition.y, origPosition.y + 2.66f, ssh.GetPercentage ());
                    transform.parent.position = v3;
                    // The phase stays 3, and disabling the component stops further updates.
                    if (Time.time >= ssh.endTime)
                    {
                        sparks.enableEmission = false;
                        GetComponent<LockedBlockTrigger> ().enabled = false;
                    }
                    break;
                }
        }
    }

    public void EmitKeySparks ()
    {
        // Thirty particles are emitted in one burst.
        keySparks.Emit (30);
        keySparksHaveEmitted = true;
        hero.ui.vm.PlaySoundEffect (keyUnlockingSound);
    }

    public void MoveDoorUpForOldMan ()
    {
        // Without a prior Unlock there is no hero, so it is looked up here.
        if (hero == null)
        {
            hero = Hero.GetHero ();
        }
        phase = 3;
        // The rise starts from wherever the door currently is.
        origPosition = transform.parent.position;
        ssh = SmoothStepHelper.CreateWithDuration (2f);
        hero.levelCreator.AddToCurrentLevel (sparks.gameObject);
        sparks.enableEmission = true;
        hero.ui.vm.PlaySoundEffect (openingSound);


        // Enabling the component lets Update run phase 3.
        GetComponent<LockedBlockTrigger> ().enabled = true;
    }
}
