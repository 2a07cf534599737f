/*
 * A companion weapon that makes no attack of its own: it meows on a repeating random timer, lifts
 * a neck object while the hero's shield is raised, and holds the hero's small key count at 99.
 * Awake starts the meow loop, and each Meow call cancels whatever is pending and schedules the
 * next one 4 to 6 seconds out. LateUpdate drives the neck, the keys and the squeeze state on every
 * unpaused frame. It does nothing until Init has assigned hero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MrBiggunsWeapon : Weapon2
{
    public Hero hero;

    public GameObject point;
    public CircleCollider2D bigCircle;
    public CircleCollider2D smallCircle;
    public List<CircleCollider2D> circles = new List<CircleCollider2D>();
    public GameObject biggunsNeck;
    public Vector3 biggunsNeckPositionNormal;
    public Vector3 biggunsNeckPositionUp;
    public GameObject biggunsHead;
    public SmoothStepHelper sshNeck;
    public bool shieldIsRaised;
    public float neckUpDuration;

    public bool beingSqueezed;

    public static string fontColor = "#d5bdaf";

    public override void Awake()
    {
        gameObject.name = LanguageManager.GetString("Weapon_MrBigguns_10");

        Invoke("Meow", UnityEngine.Random.Range(4f, 6f));
    }
    public void Meow()
    {
        // The pitch is randomised between 0.9 and 1.1 so repeated meows do not sound identical.
        equipSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
        hero.ui.vm.PlaySoundEffect(equipSound);

        string meow = LanguageManager.GetString("MrBigguns_Meow");
        FloatingText.CreateFloatingText(biggunsNeck.transform.position, meow, Color.white, FloatingText.EnemySlainFontSize - 2, hero);

        // CancelInvoke drops every pending invoke on this behaviour, including the mid-raise meow
        // queued in LateUpdate, so at most one timed Meow stays scheduled after each call.
        CancelInvoke();
        Invoke("Meow", UnityEngine.Random.Range(4f, 6f));
    }
    public void LateUpdate()
    {
        if (hero != null && Time.timeScale > 0)
        {
            // The stored localPosition is reapplied on every unpaused frame.
            transform.localPosition = localPosition;

            if (hero.shield.IsRaised())
            {
                // This block runs only on the first frame of a raise. It starts the neck timer and
                // queues a meow at 65% of the raise. For example, a neckUpDuration of 1 gives a
                // meow at 0.65 s.
                if (!shieldIsRaised)
                {
                    shieldIsRaised = true;
                    sshNeck = SmoothStepHelper.CreateWithDuration(neckUpDuration);
                    Invoke("Meow", neckUpDuration * 0.65f);
                    // Setting the up position first supplies its x and z. The lines below then
                    // overwrite only y, easing it from 0 (not from the normal position's y) up to
                    // biggunsNeckPositionUp.y as the timer runs.
                    biggunsNeck.transform.localPosition = biggunsNeckPositionUp;
                }

                Vector3 pos = biggunsNeck.transform.localPosition;
                pos.y = Mathf.SmoothStep(0.0f, biggunsNeckPositionUp.y, sshNeck.GetPercentage());
                biggunsNeck.transform.localPosition = pos;
            }
            else
            {
                // Lowering the shield snaps the neck back with no easing. Clearing the flag lets
                // the next raise restart the timer.
                shieldIsRaised = false;
                biggunsNeck.transform.localPosition = biggunsNeckPositionNormal;
            }

            // The key text is refreshed only when the count actually changes, not on every frame.
            if (hero.smallKeys != 99)
            {
                hero.smallKeys = 99;
                hero.UpdateCollectablesText();
            }

            if (hero.isAlive)
            {
                bool attackButtonSqueezed = HeroInput.GetActionDown(MimAction.Attack, hero);
                bool shieldBlocking = HeroInput.GetAction(MimAction.ShieldBlock, hero);
                // An attack press meows at once. Calling Meow also cancels and reschedules the
                // random timer.
                if (attackButtonSqueezed)
                {
                    beingSqueezed = true;
                    Meow();
                }
                else if (shieldBlocking || !hero.CanDoStuff() || hero.ui.weaponWheel.IsActive())
                {
                    // The squeeze is cleared only while blocking, busy or using the weapon wheel,
                    // and only once attack is no longer held. Clearing it also resets the
                    // inherited hit tracking and the arm pose.
                    if (beingSqueezed && !HeroInput.GetAction(MimAction.Attack, hero))
                    {
                        beingSqueezed = false;
                        creaturesAttacked.Clear();
                        hasHitSomethingSolid = false;
                        ResetHeroArmPositions();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Puts both arms and the weapon into a fixed rest pose. The left arm's y scale is restored to
    /// 1 and the weapon gets a fixed uniform scale.
    /// </summary>
    public override void ResetHeroArmPositions()
    {
        var rightA = hero.rightArm.transform.localEulerAngles;
        rightA.z = 46.27980f;
        hero.rightArm.transform.localEulerAngles = rightA;

        var leftA = hero.leftArm.transform.localEulerAngles;
        leftA.z = 56.1400f;
        hero.leftArm.transform.localEulerAngles = leftA;

        var p = transform.localEulerAngles;
        p.z = -90;
        transform.localEulerAngles = p;

        var p2 = hero.leftArm.transform.localScale;
        p2.y = 1;
        hero.leftArm.transform.localScale = p2;

        transform.localScale = new Vector3(0.20733030f, 0.20733030f, 1f);
    }
    /// <summary>
    /// Binds the weapon to its hero and poses the arms before activating the object, so the first
    /// LateUpdate already sees a non-null hero.
    /// </summary>
    public override void Init(Hero newHero)
    {
        hero = newHero;

        ResetHeroArmPositions();

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }
}
