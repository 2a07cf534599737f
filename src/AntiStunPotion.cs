/*
 * Lets the hero drink an anti-stun potion held in the right hand. A fresh attack press spends one
 * potion, plays a sound, swaps to the empty sprite and puts the arms, neck and bottle into a
 * drinking pose. The same press turns on a 300-second anti-stun buff and its ring particles.
 * Releasing attack afterwards re-enables the neck, then either hands a depleted item to the
 * inventory or restores the full sprite and idle pose through ResetPositions. Init supplies the
 * hero that Update and ResetPositions read, sets the idle pose and only then enables the
 * component.
 */
using System;
using UnityEngine;

[Serializable]
public class AntiStunPotion : Consumable
{
    private void Awake()
    {
        // Cached once here so Update and Init can swap sprites and set the sorting layer without
        // looking the renderer up again.
        this.spriteRenderer = (SpriteRenderer)base.GetComponent(typeof(SpriteRenderer));
        base.gameObject.name = LanguageManager.GetString("Potion_AntiStunPotion");
        this.description = LanguageManager.GetString("Potion_GivesImmunityAgainstParalysingStuns");
    }

    public void Update()
    {
        // While time is stopped (timeScale 0) no input is read, so a paused game can neither start
        // nor finish a drink.
        if (Time.timeScale > 0f)
        {
            bool buttonDown = HeroInput.GetActionDown(MimAction.Attack, this.hero);
            bool flag = HeroInput.GetAction(MimAction.ShieldBlock, this.hero);
            // A drink needs all of these at once: attack pressed this frame, shield block not
            // held, the hero able to act, the weapon wheel closed and at least one potion left.
            if (buttonDown && !flag && this.hero.CanDoStuff() && !this.hero.ui.weaponWheel.IsActive() && this.quantity > 0)
            {
                // Stays true until attack is released, which is what lets the else-branch below
                // undo the drinking pose exactly once.
                this.beingDrunk = true;
                this.consumeSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                this.hero.ui.vm.PlaySoundEffect(this.consumeSound);
                this.quantity--;
                if (this.quantity < 0)
                {
                    this.quantity = 0;
                }
                this.hero.inventory.UpdateEquipmentText(false);
                this.spriteRenderer.sprite = this.emptySprite;
                this.hero.leftArm.transform.localScale = new Vector3(1f, 1f, 1f);
                Vector3 localEulerAngles = this.hero.leftArm.transform.localEulerAngles;
                localEulerAngles.z = 127f;
                this.hero.leftArm.transform.localEulerAngles = localEulerAngles;
                this.hero.rightArm.transform.localScale = new Vector3(1f, 1f, 1f);
                Vector3 localEulerAngles2 = this.hero.rightArm.transform.localEulerAngles;
                localEulerAngles2.z = 112f;
                this.hero.rightArm.transform.localEulerAngles = localEulerAngles2;
                // CreatureNeck is switched off so it does not overwrite the neck tilt set next;
                // the release branch switches it back on.
                this.hero.neck.GetComponent<CreatureNeck>().enabled = false;
                Vector3 localEulerAngles3 = this.hero.neck.transform.localEulerAngles;
                localEulerAngles3.z = 13.52539f;
                this.hero.neck.transform.localEulerAngles = localEulerAngles3;
                base.transform.localPosition = new Vector3(0.1024722f, -0.6901571f, 0f);
                Vector3 localEulerAngles4 = base.transform.localEulerAngles;
                localEulerAngles4.z = -14.5f;
                base.transform.localEulerAngles = localEulerAngles4;
                // The negative x scale mirrors the bottle for the drinking pose; ResetPositions
                // sets it back to positive 0.33.
                base.transform.localScale = new Vector3(-0.33f, 0.33f, 1f);
                this.hero.antiStunRings.enableEmission = true;
                this.hero.antiStunRingFlakes.enableEmission = true;
                this.hero.buffs.antiStunPotionEnabled = true;
                // The buff ends 300 seconds (five minutes) after drinking, e.g. drinking at
                // Time.time 1000 gives an end time of 1300; a second drink while active overwrites
                // the end time rather than adding to it.
                this.hero.buffs.antiStunPotionEndTime = Time.time + 300f;
                FloatingText.CreateFloatingText(base.transform.position, LanguageManager.GetString("Potion_Unstunnable"), Color.white, FloatingText.PotionConsumptionFontSize, this.hero);
            }
            else if (this.beingDrunk && !HeroInput.GetAction(MimAction.Attack, this.hero))
            {
                // Reached on the first frame attack is no longer held after a drink, so holding
                // the button keeps the drinking pose on screen.
                this.beingDrunk = false;
                this.hero.neck.GetComponent<CreatureNeck>().enabled = true;
                // With no potions left the inventory takes over the empty item, so the full sprite
                // and idle pose are only restored when stock remains.
                if (this.quantity <= 0)
                {
                    this.hero.inventory.ProcessDepletedConsumable();
                }
                else
                {
                    this.spriteRenderer.sprite = this.defaultSprite;
                    this.ResetPositions();
                }
            }
        }
    }

    public override void Init(Hero newHero)
    {
        // The hero is taken only on the first call; later calls keep that hero but still redo the
        // sorting layer, pose and enabling.
        if (this.hero == null)
        {
            this.hero = newHero;
            base.gameObject.name = LanguageManager.GetString("Potion_AntiStunPotion");
        }
        this.spriteRenderer.sortingLayerName = "PathDwellers1";
        // ResetPositions reads this.hero, so it must come after the assignment above; enabling the
        // component comes last so Update starts with the hero and pose in place.
        this.ResetPositions();
        ((AntiStunPotion)base.GetComponent(typeof(AntiStunPotion))).enabled = true;
    }

    public override void ResetPositions()
    {
        // Sets the idle holding pose: right arm at 69 degrees with y scale 1, left arm at about 64
        // degrees with y scale 0.75.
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
        // Parenting to the right arm makes the bottle follow that arm; the scale, rotation and
        // position below are relative to it.
        base.transform.parent = this.hero.rightArm.transform;
        base.transform.localScale = new Vector3(0.33f, 0.33f, 1f);
        Vector3 localEulerAngles3 = base.transform.localEulerAngles;
        // -69 cancels the arm's 69 degrees, so the bottle's rotation relative to the arm's parent
        // comes out at 0.
        localEulerAngles3.z = -69f;
        base.transform.localEulerAngles = localEulerAngles3;
        base.transform.localPosition = new Vector3(0.1601632f, -0.5847154f, 0f);
    }

    public static string fontColor = "#21a370";

    public AudioSource consumeSound;

    public Sprite defaultSprite;

    public Sprite emptySprite;

    public SpriteRenderer spriteRenderer;

    /// <summary>
    /// True from the frame a potion is drunk until the frame attack is released.
    /// </summary>
    public bool beingDrunk;
}
