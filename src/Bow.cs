/*
 * Runs the bow as a small state machine driven by the hero's input. An Attack press in
 * IdleWithArrow, or in the unset Null state, starts PullingBack and squashes the left arm.
 * Releasing Attack calls Shoot, which spawns and launches the arrow and enters ReleasedAndEmpty.
 * Reload returns the bow to IdleWithArrow after reloadDelay. Input is ignored while the game is
 * paused, while the bow has no parent or sits in a treasure chest, and while the hero is dead.
 */
using UnityEngine;

/// <summary>
/// Bow and arrow. Holding Attack draws the bow; releasing it shoots a FriendlyArrow from
/// arrowSpawnPoint in the direction the hero faces (the arrow flies towards its carrot, which
/// the flip puts on the facing side). The arrow adds baseDamage to its hit. A new arrow is nocked
/// after reloadDelay.
/// </summary>
[System.Serializable]
public class Bow : Weapon2
{
    public Hero hero;
    public GameObject arrowPrefab;
    public GameObject arrowSpawnPoint;
    public AudioSource pullBackSound;
    public AudioSource releaseSound;
    public float reloadDelay = 0.4f;
    public FriendlyBowState state;
    public static string fontColor = "#c69c6d";

    public override void Awake()
    {
        // The game names this weapon in English only ("Bow & Arrow", as TreasureChest and
        // FriendlyArrow do); the language files have no key for it.
        gameObject.name = "Bow & Arrow";
    }

    public override void Init(Hero newHero)
    {
        hero = newHero;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // Each Init starts with an arrow ready, whatever state the bow was left in.
        state = FriendlyBowState.IdleWithArrow;
        ResetHeroArmPositions();
    }

    public override void ResetHeroArmPositions()
    {
        if (hero == null || transform.parent == null || transform.parent.gameObject.CompareTag("TreasureChestContents"))
        {
            return;
        }
        Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
        rightArmAngles.z = 90f;
        hero.rightArm.transform.localEulerAngles = rightArmAngles;
        Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
        leftArmAngles.z = 90f;
        hero.leftArm.transform.localEulerAngles = leftArmAngles;
        // The left arm's y scale goes back to 1, undoing the 0.6 squash applied while drawing.
        Vector3 leftArmScale = hero.leftArm.transform.localScale;
        leftArmScale.y = 1f;
        hero.leftArm.transform.localScale = leftArmScale;
        transform.localPosition = localPosition;
    }

    public void LateUpdate()
    {
        if (Time.timeScale <= 0f || transform.parent == null || transform.parent.gameObject.CompareTag("TreasureChestContents") || !hero.isAlive)
        {
            return;
        }
        // canShoot is false while blocking, while the weapon wheel is open, or when the hero
        // cannot act. It is checked both when Attack is pressed and when it is released.
        bool canShoot = hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive() && !HeroInput.GetAction(MimAction.ShieldBlock, hero);
        switch (state)
        {
        case FriendlyBowState.Null:
        case FriendlyBowState.IdleWithArrow:
            if (canShoot && HeroInput.GetActionDown(MimAction.Attack, hero))
            {
                state = FriendlyBowState.PullingBack;
                Vector3 leftArmScale = hero.leftArm.transform.localScale;
                leftArmScale.y = 0.6f;
                hero.leftArm.transform.localScale = leftArmScale;
                if (pullBackSound != null)
                {
                    hero.ui.vm.PlaySoundEffect(pullBackSound);
                }
            }
            break;
        // Letting go while canShoot is false cancels the draw without shooting. ReleasedAndEmpty
        // has no case here, so input is ignored until Reload runs.
        case FriendlyBowState.PullingBack:
            if (!HeroInput.GetAction(MimAction.Attack, hero))
            {
                if (canShoot)
                {
                    Shoot();
                }
                else
                {
                    state = FriendlyBowState.IdleWithArrow;
                    ResetHeroArmPositions();
                }
            }
            break;
        }
    }

    public void Shoot()
    {
        state = FriendlyBowState.ReleasedAndEmpty;
        hero.stats.attacksPerformed++;
        GameObject arrowObject = Instantiate(arrowPrefab, arrowSpawnPoint.transform.position, Quaternion.identity);
        // Mirroring the arrow's x scale when the hero's x scale is negative makes it fly in the
        // direction the hero faces.
        if (hero.transform.localScale.x < 0f)
        {
            Vector3 arrowScale = arrowObject.transform.localScale;
            arrowScale.x *= -1f;
            arrowObject.transform.localScale = arrowScale;
        }
        hero.levelCreator.AddToCurrentLevel(arrowObject);
        FriendlyArrow arrow = arrowObject.GetComponent<FriendlyArrow>();
        // The arrow is given this bow before it starts flying, so it can add the bow's baseDamage
        // to its hit.
        arrow.bow = this;
        arrow.StartFlying(hero);
        if (releaseSound != null)
        {
            releaseSound.pitch = Random.Range(0.9f, 1.1f);
            hero.ui.vm.PlaySoundEffect(releaseSound);
        }
        ResetHeroArmPositions();
        // The state stays ReleasedAndEmpty for reloadDelay, 0.4 seconds by default, which blocks a
        // new draw until then.
        Invoke("Reload", reloadDelay);
    }

    public void Reload()
    {
        state = FriendlyBowState.IdleWithArrow;
    }
}
