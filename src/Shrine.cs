/*
 * Runs one shrine in the scene: it shows a single stone, bobs the stone's container up and down,
 * spins the stone's particles, and turns the stone into a timed buff when activated. InitStone or
 * InitWithRandomStone picks the stone. Start records the rest and raised positions. Update then
 * moves between the two positions on eased timers, flipping stoneState at each end. Activate runs
 * once per shrine: it shuts off the collider and stone visuals, plays sounds and particles, and
 * drops 100 coins for a Wealth stone. It then hands the stone type to ShrineEffectsManager, which
 * owns the buff from then on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Shrine : MonoBehaviour
{
    #region PUBLIC_VARS

    [Header("List of Stones")]
    public List<ShrineStone> shrineStones = new List<ShrineStone>();

    [Header("Shrine")]
    public BoxCollider2D boxCollider2D;
    public bool hasBeenActivated;
    public Transform popUpPoint;

    [Header("Stone Vars")]
    public float stoneDuration;
    public Vector3 upAmount;

    [Header("Stones")]
    public GameObject stoneContainer;
    public Vector3 stoneStartPosition;
    public Vector3 stoneUpPosition;
    public SmoothStepHelper sshStone;
    /// <summary>
    /// 0 moves the container from the raised position down to the start, and 1 moves it back up.
    /// Any other value leaves the container where it is.
    /// </summary>
    public int stoneState;

    public ShrineStone healthRegenStone;
    public ShrineStone doubleDamageStone;
    public ShrineStone hasteStone;
    public ShrineStone wealthStone;
    public ShrineStone coldStone;
    public ShrineStone fireStone;

    [Header("Current Stone")]
    public ShrineStone currentStone;

    [Header("Stone Particles")]
    public float stoneParticlesSpinSpeed;

    #endregion

    #region METHODS

    /// <summary>
    /// currentStone must already be set, by InitStone or in the inspector, because CreateStoneSsh
    /// reads its type here and Update reads it every frame.
    /// </summary>
    void Start()
    {
        stoneStartPosition = stoneContainer.transform.position;
        stoneUpPosition = stoneStartPosition + upAmount;
        stoneState = 0;
        CreateStoneSsh();
    }

    void Update()
    {
        // rotate stone particles
        bool spin = true;
        // Wealth stone particles are left unrotated. Every other type spins.
        if (currentStone.type == ShrineStoneType.Wealth)
        {
            spin = false;
        }

        if (spin)
        {
            // Rotates about the local Y axis, scaled by deltaTime, so the spin is
            // stoneParticlesSpinSpeed degrees per second at any frame rate.
            currentStone.particles.transform.Rotate(0f, stoneParticlesSpinSpeed * Time.deltaTime, 0f);
        }

        switch (stoneState)
        {
            case 0:
                // SmoothStep eases the linear timer percentage, so the container slows near both
                // ends. When the timer is done, a new one starts for the opposite direction.
                stoneContainer.transform.position = Vector3.Lerp(stoneUpPosition, stoneStartPosition, Mathf.SmoothStep(0f, 1f, sshStone.GetPercentage()));
                if (sshStone.IsDone())
                {
                    stoneState = 1;
                    CreateStoneSsh();
                }
                break;
            case 1:
                stoneContainer.transform.position = Vector3.Lerp(stoneStartPosition, stoneUpPosition, Mathf.SmoothStep(0f, 1f, sshStone.GetPercentage()));
                if (sshStone.IsDone())
                {
                    stoneState = 0;
                    CreateStoneSsh();
                }
                break;
            default:
                break;
        }
    }

    void CreateStoneSsh()
    {
        float duration = stoneDuration;
        // A Haste stone bobs twice as fast. For example, a stoneDuration of 2 gives a 1 second
        // half-cycle.
        if (currentStone.type == ShrineStoneType.Haste)
        {
            duration *= 0.5f;
        }

        sshStone = SmoothStepHelper.CreateWithDuration(duration);
    }

    ///
    /// Inits this instance of shrine with a random stone.
    /// 
    public void InitWithRandomStone()
    {
        // The integer Random.Range excludes its upper bound, so the index falls in 0..Count-1. An
        // empty list makes the indexing throw.
        ShrineStone randomStone = shrineStones[UnityEngine.Random.Range(0, shrineStones.Count)];
        InitStone(randomStone);
    }

    /// <summary>
    /// Only the chosen stone and its small stone object are switched on. Other stones in
    /// shrineStones keep whatever active state they already had.
    /// </summary>
    public void InitStone(ShrineStone newStone)
    {
        currentStone = newStone;
        currentStone.gameObject.SetActive(true);
        currentStone.smallStoneObject.SetActive(true);
    }

    public void Activate(Hero h)
    {
        // The flag makes every later call a no-op, so sounds, coins and the buff happen once per
        // shrine.
        if (!hasBeenActivated)
        {
            hasBeenActivated = true;

            // Disabling currentStone stops its own Update, such as the heart stone's pulse.
            // Turning off the collider, emission, glow and shadow leaves the shrine visibly spent.
            boxCollider2D.enabled = false;
            currentStone.enabled = false;
            currentStone.particles.enableEmission = false;
            currentStone.glow.enabled = false;
            currentStone.shadow.enabled = false;

            if (currentStone.activationSound)
            {
                VolumeManager.Global.PlaySoundEffect(currentStone.activationSound);
            }

            if (currentStone.activationSound2)
            {
                VolumeManager.Global.PlaySoundEffect(currentStone.activationSound2);
            }

            if (currentStone.spriteRenderer)
            {
                currentStone.spriteRenderer.enabled = false;
            }

            if (currentStone.activationParticles)
            {
                currentStone.activationParticles.Emit(11);
            }

            if (currentStone.type == ShrineStoneType.Wealth)
            {
                // Coins appear one unit above the shrine, with 100 passed to PutCoinAtPosition.
                h.ui.poolManager.PutCoinAtPosition(transform.position + new Vector3(0f, 1f, 0f), 100);
            }

            // The buff lives under ShrineEffectsManager rather than on this shrine, so it keeps
            // running after the shrine is spent.
            ShrineEffectsManager.Global.CreateEffectWithStoneType(currentStone.type);
        }
    }

    #endregion
}
