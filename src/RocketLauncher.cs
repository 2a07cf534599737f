/*
 * An auto-aiming launcher that keeps one rocket parked at its tip and aims the hero's arms at the
 * nearest monster or, failing that, the nearest boss body. Init and LoadRocket create the parked
 * rocket as a child of the launcher. Update aims, fires through LaunchRocket and keeps the parked
 * rocket at the tip. LaunchRocket detaches the rocket, enables its physics and script, and clears
 * loadedRocket. A new rocket is loaded when the attack button is released after a shot, or when
 * LateUpdate sees no key held. When parented under an object tagged TreasureChestContents, the
 * component disables itself and leaves the arms alone.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RocketLauncher : WeaponWithAutoaim
{
    public GameObject tip;
    public AudioSource launchSound;

    public GameObject rocketPrefab;
    public GameObject loadedRocket;

    public ParticleSystem smokeFront;
    public ParticleSystem smokeBack;

    public GameObject smokeFrontPrefab;
    public GameObject smokeBackPrefab;

    public bool triggerIsSqueezed;

    public static string fontColor = "#c5c0a2";

    public override void Awake()
    {
        gameObject.name = LanguageManager.GetString("Weapon_RocketLauncher_10");
    }
    public void OnEnable()
    {
        // A launcher displayed inside a chest turns its own script off, so Update and LateUpdate
        // never run for it.
        if (transform.parent.gameObject.CompareTag("TreasureChestContents"))
        {
            enabled = false;
        }
        else
        {
            ResetHeroArmPositions();
        }
    }
    public void OnDisable()
    {
        // The red arrow belongs to the UI and is shared, so it is hidden when this launcher stops.
        // Chest copies are skipped.
        if (!transform.parent.gameObject.CompareTag("TreasureChestContents") && redArrow != null && redArrow.gameObject != null)
        {
            redArrow.gameObject.SetActive(false);
        }
    }
    public override void Init(Hero newHero)
    {
        hero = newHero;
        
        // Players are numbered from 1, so player 1 uses redArrows[0].
        redArrow = hero.ui.redArrows[hero.player.number - 1];
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (!transform.parent.gameObject.CompareTag("TreasureChestContents"))
        {
            ResetHeroArmPositions();
        }

        LoadRocket();
    }
    public void LateUpdate()
    {
        // Input.anyKey is false only when no key or mouse button is held. This gives a reload path
        // separate from the trigger release in Update.
        if (!Input.anyKey)
        {
            if (loadedRocket == null)
            {
                LoadRocket();
            }
        }
    }
    public void Update()
    {
        if (Time.timeScale > 0)
        {
            if (hero.isAlive)
            {
                // Both targets are looked up every frame, but a monster takes priority over a boss
                // body.
                Monster monster = GetClosestMonster(hero.rightArm.transform.position, true);
                BossBody bossBody = GetClosestBossBody(hero.rightArm.transform.position, true);
                float val = 0;

                if (monster != null)
                {
                    // LookAt turns the arm's forward axis toward the target. The pitch it leaves
                    // in localEulerAngles.x is then converted into a flat z rotation of 90 minus
                    // that angle, with x and y zeroed. For example, a pitch of 30 becomes z = 60.
                    hero.rightArm.transform.LookAt(monster.transform.position);
                    val = hero.rightArm.transform.localEulerAngles.x;
                    var a = hero.rightArm.transform.localEulerAngles;
                    a.x = 0;
                    a.y = 0;
                    a.z = 90 - val;
                    hero.rightArm.transform.localEulerAngles = a;

                    // The arrow sits 0.2 units above the monster's redArrowPosition marker.
                    redArrow.transform.position = monster.redArrowPosition.transform.position + new Vector3(0f, 0.2f, 0f);
                    redArrow.gameObject.SetActive(true);
                }
                else if (bossBody != null)
                {
                    hero.rightArm.transform.LookAt(bossBody.transform.position);
                    val = hero.rightArm.transform.localEulerAngles.x;
                    var a = hero.rightArm.transform.localEulerAngles;
                    a.x = 0;
                    a.y = 0;
                    a.z = 90 - val;
                    hero.rightArm.transform.localEulerAngles = a;

                    // For a boss, the arrow is placed 0.2 units above the boss's health bar rather
                    // than above the body.
                    redArrow.transform.position = bossBody.boss.healthBar.transform.position + new Vector3(0f, 0.2f, 0f);
                    redArrow.gameObject.SetActive(true);
                }
                else
                {
                    redArrow.gameObject.SetActive(false);

                    // Clears the inherited lastClosestMonster once nothing is in range.
                    if (lastClosestMonster != null)
                    {
                        lastClosestMonster = null;
                    }

                    ResetHeroArmPositions();
                }

                // The left arm copies the right arm's z angle so both arms aim together.
                var p2 = hero.leftArm.transform.localEulerAngles;
                p2.z = hero.rightArm.transform.localEulerAngles.z;
                hero.leftArm.transform.localEulerAngles = p2;


                bool attackButtonSqueezed = HeroInput.GetActionDown(MimAction.Attack, hero);
                bool shieldBlocking = HeroInput.GetAction(MimAction.ShieldBlock, hero);
                // Fires only on the frame attack is pressed, and only when not blocking, able to
                // act and with the weapon wheel closed.
                if (attackButtonSqueezed && !shieldBlocking && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive())
                {
                    LaunchRocket();
                }
                else if (triggerIsSqueezed && !HeroInput.GetAction(MimAction.Attack, hero))
                {
                    triggerIsSqueezed = false;
                    LoadRocket();
                }
            }
            else if (redArrow.gameObject.activeSelf)
            {
                redArrow.gameObject.SetActive(false);
            }

            // The parked rocket is moved to the tip on every unpaused frame.
            if (loadedRocket != null)
            {
                loadedRocket.transform.position = tip.transform.position;
            }
        }
    }
    public void LoadRocket()
    {
        // Does nothing while a rocket is parked, so calls from Init, LateUpdate and Update
        // together still create at most one rocket.
        if (loadedRocket == null)
        {
            loadedRocket = Instantiate(rocketPrefab, tip.transform.position, Quaternion.identity);
            // As a child of the launcher, the parked rocket rotates with the arm. Its z rotation
            // and scale are set relative to the launcher.
            loadedRocket.transform.parent = transform;
            var p = loadedRocket.transform.localEulerAngles;
            p.z = 0;
            loadedRocket.transform.localEulerAngles = p;
            loadedRocket.transform.localScale = new Vector3(0.5f, 0.6f, 1f);
            RocketLauncherRocket loadedRocketScript = loadedRocket.GetComponent<RocketLauncherRocket>();
            // Gives the rocket a back reference; Explode reads the hero and the launcher's
            // baseDamage through it.
            loadedRocketScript.rocketLauncher = this;

            // Shrine effects are copied onto the rocket when it is loaded, so a change afterwards
            // does not affect a rocket that is already parked.
            if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
            {
                loadedRocketScript.doubleDamageEffect.SetActive(true);
            }
            if (ShrineEffectsManager.Global.coldEffectIsActive)
            {
                loadedRocketScript.coldEffect.SetActive(true);
            }
            if (ShrineEffectsManager.Global.fireEffectIsActive)
            {
                loadedRocketScript.fireEffect.SetActive(true);
            }
        }
    }
    public void LaunchRocket()
    {
        // Does nothing when no rocket is parked, for example while the trigger is still held after
        // a shot.
        if (loadedRocket != null)
        {
            // Marks a shot in progress, so Update reloads only after attack is released.
            triggerIsSqueezed = true;

            hero.stats.attacksPerformed++;

            // Hands the rocket to the current level.
            hero.levelCreator.AddToCurrentLevel(loadedRocket);
            loadedRocket.transform.localScale = new Vector3(0.175f, 0.24f, 1f);
            // A negative hero x scale means the hero faces left, so the rocket's x scale is
            // flipped to match.
            if (hero.transform.localScale.x < 0)
            {
                var p = loadedRocket.transform.localScale;
                p.x *= -1;
                loadedRocket.transform.localScale = p;
            }

            RocketLauncherRocket rocket = loadedRocket.GetComponent<RocketLauncherRocket>();
            if (rocket != null && rocket.flame != null)
            {
                rocket.flame.gameObject.SetActive(true);
            }
            // A non-kinematic body, the enabled script and the enabled collider together let the
            // rocket fly toward its carrot and trigger OnCollisionEnter2D.
            rocket.GetComponent<Rigidbody2D>().isKinematic = false;
            rocket.enabled = true;
            loadedRocket.GetComponent<BoxCollider2D>().enabled = true;

            // Clearing the reference leaves the launcher empty until LoadRocket runs again.
            loadedRocket = null;

            launchSound.pitch = UnityEngine.Random.Range(0.7f, 0.9f);
            hero.ui.vm.PlaySoundEffect(launchSound);
            hero.ShakeScreen();
            hero.vibrator.AddVibration(0.2f, 0.1f);

            Instantiate(smokeFrontPrefab, smokeFront.transform.position, Quaternion.identity).GetComponent<RocketLauncherSmoke>().Init(hero);
            Instantiate(smokeBackPrefab, smokeBack.transform.position, Quaternion.identity).GetComponent<RocketLauncherSmoke>().Init(hero);

            // Recoil pushes the hero away from the facing direction, slightly upward, plus
            // fakeVelocity. For example, facing right with fakeVelocity (2, 0) gives a force of
            // (-148, 20).
            hero.GetComponent<Rigidbody2D>().AddForce(new Vector2(hero.transform.localScale.x > 0 ? -150 : 150, 20f) + new Vector2(hero.fakeVelocity.x, hero.fakeVelocity.y));
        }
    }
    public override void ResetHeroArmPositions()
    {
        // OnEnable can call this before Init has set hero, so the pose is applied only once a hero
        // exists.
        if (hero != null)
        {
            var p = hero.rightArm.transform.localEulerAngles;

            p.z = 90f;
            hero.rightArm.transform.localEulerAngles = p;

            var p2 = hero.leftArm.transform.localEulerAngles;

            p2.z = 90f;
            hero.leftArm.transform.localEulerAngles = p2;

            var p3 = hero.leftArm.transform.localScale;
            p3.y = 1;
            hero.leftArm.transform.localScale = p3;

            // A weapon z of 270 with both arms at 90 is the resting pose that Update falls back to
            // when nothing is in range.
            var p4 = transform.localEulerAngles;
            p4.z = 270f;

            transform.localEulerAngles = p4;

            transform.localScale = new Vector3(0.35f, 0.4f, 1f);
        }
    }
}
