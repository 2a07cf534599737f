/*
 * Stuns a monster for a random 3–4 s. Stun sets isStunned, resets the monster's type-specific
 * behaviour, shows floating text, particles and a sound, and enables this component. LateUpdate
 * then holds the neck tilted to -22° each frame until endTime. After that it clears the flag,
 * zeroes the neck, restores per-type poses and disables itself. Other components read isStunned to
 * pause patrolling, facing and the walking tilt.
 */
using UnityEngine;

public class MonsterIsStunned : MonoBehaviour
{
    public void Stun()
    {
        // Calls made while already stunned are ignored, so a second stun neither restarts nor
        // lengthens the current one.
        if (!isStunned)
        {
            isStunned = true;
            // The same duration sets endTime and extends the FlailKnight spinner; for example, a
            // roll of 3.4 stuns until Time.time + 3.4.
            float duration = Random.Range(3.0f, 4.0f);
            switch (monster.monsterType)
            {
                case MonsterType.Archer:
                    Archer a = monster.GetComponent<Archer>();
                    // Cancelling pending invokes and clearing canSeeHero drops any action in
                    // progress, while facing the hero is turned off and patrolling is switched on
                    // for the stun.
                    a.CancelInvoke();
                    a.canSeeHero = false;
                    a.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    a.GetComponent<MonsterIsPatrolling>().enabled = true;
                    break;
                case MonsterType.Bloat:
                    Bloat b = monster.GetComponent<Bloat>();
                    // Bloat is reset through its own Reset instead of the invoke and flag clearing
                    // used for the other types.
                    b.Reset();
                    break;
                case MonsterType.Conductor:
                    Conductor cond = monster.GetComponent<Conductor>();
                    cond.CancelInvoke();
                    cond.canSeeHero = false;
                    cond.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    cond.GetComponent<MonsterIsPatrolling>().enabled = true;
                    // Calling OnBecameInvisible and then OnBecameVisible reruns the Conductor's
                    // visibility handlers in that order.
                    cond.OnBecameInvisible();
                    cond.OnBecameVisible();
                    break;
                case MonsterType.Feeler:
                    Feeler f = monster.GetComponent<Feeler>();
                    f.canSeeHero = false;
                    f.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    // Deactivating and then reactivating the GameObject runs OnDisable and
                    // OnEnable on its enabled components, which resets their enable-time state.
                    f.gameObject.SetActive(false);
                    f.gameObject.SetActive(true);
                    f.thisRigidbody.gravityScale = f.gravityMax;
                    break;
                case MonsterType.FireMage:
                    FireMage fm = monster.GetComponent<FireMage>();
                    fm.CancelInvoke();
                    fm.canSeeHero = false;
                    fm.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    fm.GetComponent<MonsterIsPatrolling>().enabled = true;
                    fm.gameObject.SetActive(false);
                    fm.gameObject.SetActive(true);
                    break;
                case MonsterType.FlailKnight:
                    FlailKnight knight = monster.GetComponent<FlailKnight>();
                    knight.CancelInvoke();
                    knight.canSeeHero = false;
                    knight.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    knight.GetComponent<MonsterIsPatrolling>().enabled = true;
                    // The spinner's smooth-step helper is lengthened by the same duration as the
                    // stun.
                    knight.spinner.ssh.ExtendDuration(duration);
                    break;
                case MonsterType.Leaper:
                    Leaper l = monster.GetComponent<Leaper>();
                    l.CancelInvoke();
                    l.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    l.GetComponent<MonsterIsPatrolling>().enabled = true;
                    l.gameObject.SetActive(false);
                    l.gameObject.SetActive(true);
                    break;
                case MonsterType.Ogre:
                    Ogre og = monster.GetComponent<Ogre>();
                    og.CancelInvoke();
                    og.gameObject.SetActive(false);
                    og.gameObject.SetActive(true);
                    og.canSeeHero = false;
                    // The Ogre's visibility handler is replayed only while its sprite is
                    // on-screen.
                    if (og.spriteRenderer.isVisible)
                    {
                        og.OnBecameVisible();
                    }
                    break;
                case MonsterType.Zaerie:
                    Zaerie z = monster.GetComponent<Zaerie>();
                    z.canSeeHero = false;
                    z.GetComponent<MonsterAlwaysFacesHero>().enabled = false;
                    z.gameObject.SetActive(false);
                    z.gameObject.SetActive(true);
                    break;
                case MonsterType.Shade:
                    Debug.LogError("TODO: Add code here!");
                    break;
            }
            // Shows the localized Combat_Stunned text at the monster's position in the Ogre-bottle
            // color.
            FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("Combat_Stunned"), FloatingText.OgreBottleColor, FloatingText.StunnedFontSize, monster.hero);
            stunParticles.enableEmission = true;
            stunParticles.Play();
            endTime = Time.time + duration;
            // The pitch is randomized between 0.9 and 1.1, so repeated stuns vary slightly in
            // sound.
            stunnedSound.pitch = Random.Range(0.9f, 1.1f);
            monster.hero.ui.vm.PlaySoundEffect(stunnedSound);
            // Enabling the component starts the LateUpdate countdown; the component is disabled
            // again when the stun ends.
            this.enabled = true;
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so the -22° neck tilt written here
    /// overrides any neck angle set during Update.
    /// </summary>
    void LateUpdate()
    {
        if (Time.time >= endTime)
        {
            isStunned = false;
            stunParticles.enableEmission = false;
            // A missing neck is logged as an error for every type except Zaerie.
            if (monster.neck)
                monster.neck.transform.localEulerAngles = Vector3.zero;
            else if (monster.monsterType != MonsterType.Zaerie)
                Debug.LogError("Monster " + gameObject.name + " does not have its neck assigned!");

            switch (monster.monsterType)
            {
                case MonsterType.Archer:
                    Archer a = monster.GetComponent<Archer>();
                    a.ResetArmPositions();
                    break;
                case MonsterType.Bloat:
                    Bloat b = monster.GetComponent<Bloat>();
                    b.ResetDaggerTransform();
                    break;
                case MonsterType.FireMage:
                    FireMage fm = monster.GetComponent<FireMage>();
                    fm.SetArmsAsLowered();
                    break;
                case MonsterType.Ogre:
                    Ogre og = monster.GetComponent<Ogre>();
                    og.OnBecameVisible();
                    break;
                case MonsterType.Zaerie:
                    // Only the Zaerie case re-enables MonsterAlwaysFacesHero on recovery.
                    monster.GetComponent<MonsterAlwaysFacesHero>().enabled = true;
                    break;
                case MonsterType.Shade:
                    Debug.Log("TODO: Add code here!");
                    break;
            }
            this.enabled = false;
        }
        else if (monster.neck)
        {
            Vector3 neckEulers = monster.neck.transform.localEulerAngles;
            neckEulers.z = -22f;
            monster.neck.transform.localEulerAngles = neckEulers;
        }
    }

    public Monster monster = null;
    public bool isStunned = false;
    public float endTime = 0.0f;
    public ParticleSystem stunParticles;
    public AudioSource stunnedSound;
}
