/*
 * Makes a boss body part into a damage target that forwards hits to its boss and flies loose on
 * death. DealDamageAndStuff is the entry point: it ignores hits once the boss is dead, flashes the
 * sprites and subtracts health through DealDamage, which calls Slay at zero. It also shows the
 * number, plays the yelp, adds bruises and shakes the Jazza. Jazza.Slay later calls Detach on each
 * part.
 */
using UnityEngine;
using System;


[Serializable()]
public class JazzaBossBody : BossBody
{
   
	
	public ParticleSystem blackParticles;
	public AudioSource deathExplosionSound;
	
	/// <summary>
	/// Turns an attached part into free debris, handing it to the current level and moving it to
	/// another layer and sorting layer.
	/// </summary>
	public void Detach()
	{
		blackParticles.enableEmission = false;
		
		boss.hero.levelCreator.AddToCurrentLevel(gameObject);
		
		gameObject.layer = 22;
		
		// Making the body dynamic hands it to physics, and the force pushes it up by 400–500 and
		// sideways by up to 200 either way.
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(-200.0f, 200.0f), UnityEngine.Random.Range(400.0f, 500.0f)));

        SpriteRenderer[] tempArray = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer tempSR in tempArray)
        {
            // Every child sprite is re-sorted, not only the root one.
            tempSR.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "GroundObjects2";
        }
	}

    public void DealDamage(int amount, bool flinch)
    {
        // Health is clamped at zero and Slay runs when it gets there; the isAlive check in
        // DealDamageAndStuff keeps later hits from slaying again.
        boss.health -= amount;
        boss.DropHalfwayHealthGlobeIfNeeded();

        if (boss.health <= 0)
        {
            boss.health = 0;
            boss.isAlive = false;
            boss.Slay();
        }
    }

    public override void DealDamageAndStuff(int amount, Vector3 positionHit, bool flinch, bool isCrit)
    {
        if (boss.isAlive)
        {
            boss.GetComponent<SpriteHitFlasher>().FlashSprites();
            DealDamage(amount, flinch);

            FloatingText.CreateFloatingText(boss.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(amount), Color.white, FloatingText.DamageDealtFontSize, boss.hero);

            Jazza tempJazza = (Jazza)boss.GetComponent(typeof (Jazza));
            tempJazza.yelpSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            boss.hero.ui.vm.PlaySoundEffect(tempJazza.yelpSound);
            
            // DealDamage may have just slain the boss, so bruises and shaking are added only if it
            // survived this hit.
            if (tempJazza.isAlive)
            {
                tempJazza.EnableBruiseEmissions();
                tempJazza.shaker.BeginShaking();
            }

            tempJazza.bodyHitParticles.transform.position = positionHit;
            // Crits double the hit burst, 30 particles instead of 15.
            tempJazza.bodyHitParticles.Emit(isCrit ? 30 : 15);
        }
    }
}
