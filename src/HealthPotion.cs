/*
 * Lets the hero drink a health potion held in the right hand, using the same press-to-drink and
 * release-to-restore cycle as the anti-stun potion. A drink is only attempted while health is
 * below maximum; at full health the hero gets a denial sound and a screen shake and nothing is
 * spent. Below maximum, a punishment banning healing potions or the hundred-health challenge turns
 * the drink into a denial message. Otherwise a HealthPotionEffect is spawned on the hero and a
 * "restoring health" message appears. In both cases one potion is spent and the drinking pose
 * plays. Init sets the hero and the idle pose and enables the component.
 */
using System;
using UnityEngine;

[Serializable]
public class HealthPotion : Consumable
{
    private void Awake()
    {
        base.gameObject.name = LanguageManager.GetString("Potion_HealthPotion");
        this.description = LanguageManager.GetString("Potion_RestoresAmountHealth");
    }

    public void Update()
    {
        // While time is stopped (timeScale 0) no input is read, so a paused game can neither start
        // nor finish a drink.
        if (Time.timeScale > 0f)
        {
            bool buttonDown = HeroInput.GetActionDown(MimAction.Attack, this.hero);
            bool flag = HeroInput.GetAction(MimAction.ShieldBlock, this.hero);
            // A drink needs attack pressed this frame, shield block not held, the hero able to
            // act, the weapon wheel closed and at least one potion left.
            if (buttonDown && !flag && this.hero.CanDoStuff() && !this.hero.ui.weaponWheel.IsActive() && this.quantity > 0)
            {
                // At health equal to maxHealth this test fails and control drops to the denial
                // feedback below, leaving the quantity and pose untouched.
                if (this.hero.health < this.hero.maxHealth)
                {
                    this.consumeSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    // Either the final-punishment rule or the current challenge type blocks
                    // healing; the feedback reuses the hero's key-required sound with a screen
                    // shake.
                    if (this.hero.ui.punisher.finalPunishments.NoHealingPotions() || ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge)
                    {
                        this.hero.ui.vm.PlaySoundEffect(this.hero.keyRequiredSound);
                        this.hero.ShakeScreen();
                        FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Potion_NoHealingPotionsAllowed"), Color.white, FloatingText.PotionConsumptionFontSize, this.hero);
                    }
                    else
                    {
                        this.hero.ui.vm.PlaySoundEffect(this.consumeSound);
                        HealthPotionEffect component = UnityEngine.Object.Instantiate<GameObject>(this.healthPotionEffectPrefab).GetComponent<HealthPotionEffect>();
                        // The effect is parented to the hero so it moves with them, and its hero
                        // is set before Init is called.
                        component.transform.parent = this.hero.transform;
                        component.hero = this.hero;
                        component.Init();
                        FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Potion_RestoringHealth_Dots"), Color.white, FloatingText.PotionConsumptionFontSize, this.hero);
                    }
                    // Reached from both the allowed and the blocked branch, so a blocked drink
                    // still spends a potion and plays the drinking pose.
                    this.beingDrunk = true;
                    this.quantity--;
                    if (this.quantity < 0)
                    {
                        this.quantity = 0;
                    }
                    this.hero.inventory.UpdateEquipmentText(false);
                    ((SpriteRenderer)base.GetComponent(typeof(SpriteRenderer))).sprite = this.emptySprite;
                    this.hero.leftArm.transform.localScale = new Vector3(1f, 1f, 1f);
                    Vector3 localEulerAngles = this.hero.leftArm.transform.localEulerAngles;
                    localEulerAngles.z = 127f;
                    this.hero.leftArm.transform.localEulerAngles = localEulerAngles;
                    this.hero.rightArm.transform.localScale = new Vector3(1f, 1f, 1f);
                    Vector3 localEulerAngles2 = this.hero.rightArm.transform.localEulerAngles;
                    localEulerAngles2.z = 112f;
                    this.hero.rightArm.transform.localEulerAngles = localEulerAngles2;
                    // CreatureNeck is switched off so it does not overwrite the neck tilt set
                    // next; the release branch switches it back on.
                    this.hero.neck.GetComponent<CreatureNeck>().enabled = false;
                    Vector3 localEulerAngles3 = this.hero.neck.transform.localEulerAngles;
                    localEulerAngles3.z = 13.52539f;
                    this.hero.neck.transform.localEulerAngles = localEulerAngles3;
                    base.transform.localPosition = new Vector3(0.1024722f, -0.6901571f, 0f);
                    Vector3 localEulerAngles4 = base.transform.localEulerAngles;
                    localEulerAngles4.z = -14.5f;
                    base.transform.localEulerAngles = localEulerAngles4;
                    // The negative x scale mirrors the bottle for the drinking pose;
                    // ResetPositions sets it back to positive 0.33.
                    base.transform.localScale = new Vector3(-0.33f, 0.33f, 1f);
                    // Returning here keeps the release branch from running in the same frame as
                    // the drink.
                    return;
                }
                this.hero.ui.vm.PlaySoundEffect(this.hero.keyRequiredSound);
                this.hero.ShakeScreen();
                return;
            }
            else if (this.beingDrunk && !HeroInput.GetAction(MimAction.Attack, this.hero))
            {
                // Reached on the first frame attack is no longer held after a drink, so holding
                // the button keeps the pose on screen.
                this.beingDrunk = false;
                this.hero.neck.GetComponent<CreatureNeck>().enabled = true;
                // With no potions left the inventory takes over the empty item; otherwise the full
                // sprite and idle pose come back.
                if (this.quantity <= 0)
                {
                    this.hero.inventory.ProcessDepletedConsumable();
                    return;
                }
                ((SpriteRenderer)base.GetComponent(typeof(SpriteRenderer))).sprite = this.defaultSprite;
                this.ResetPositions();
            }
        }
    }

    public override void Init(Hero newHero)
    {
        // Unlike the anti-stun potion, each call replaces the hero.
        this.hero = newHero;
        base.gameObject.name = LanguageManager.GetString("Potion_HealthPotion");
        ((SpriteRenderer)base.GetComponent(typeof(SpriteRenderer))).sortingLayerName = "PathDwellers1";
        // ResetPositions reads this.hero, so it follows the assignment, and the component is
        // enabled only after the pose is set.
        this.ResetPositions();
        ((HealthPotion)base.GetComponent(typeof(HealthPotion))).enabled = true;
    }

    public override void ResetPositions()
    {
        Vector3 localEulerAngles = this.hero.rightArm.transform.localEulerAngles;
        localEulerAngles.z = 69f;
        this.hero.rightArm.transform.localEulerAngles = localEulerAngles;
        Vector3 localScale = this.hero.rightArm.transform.localScale;
        localScale.y = 1f;
        this.hero.rightArm.transform.localScale = localScale;
        Vector3 localEulerAngles2 = this.hero.leftArm.transform.localEulerAngles;
        localEulerAngles2.z = 64.24059f;
        this.hero.leftArm.transform.localEulerAngles = localEulerAngles2;
        Vector3 localScale2 = this.hero.leftArm.transform.localScale;
        localScale2.y = 0.75f;
        this.hero.leftArm.transform.localScale = localScale2;
        // Parenting to the right arm makes the bottle follow that arm; the values below are
        // relative to it.
        base.transform.parent = this.hero.rightArm.transform;
        base.transform.localScale = new Vector3(0.33f, 0.33f, 1f);
        Vector3 localEulerAngles3 = base.transform.localEulerAngles;
        // -69 cancels the arm's 69 degrees, giving the bottle a net rotation of 0 relative to the
        // arm's parent.
        localEulerAngles3.z = -69f;
        base.transform.localEulerAngles = localEulerAngles3;
        base.transform.localPosition = new Vector3(0.1601632f, -0.5847154f, 0f);
    }

    public static string fontColor = "#de4d50";

    public AudioSource consumeSound;

    public GameObject healthPotionEffectPrefab;

    public Sprite defaultSprite;

    public Sprite emptySprite;

    /// <summary>
    /// True from the frame a potion is drunk until the frame attack is released.
    /// </summary>
    public bool beingDrunk;
}
