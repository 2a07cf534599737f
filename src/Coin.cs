/*
 * A coin pickup. Init sizes the coin by value, registers it with the current level and arms its
 * sound and collision handling. Update spins the sprite only while it is visible. Block hits play
 * a sound at most once per 0.3 s, and after re-enabling the coin stays silent for a second.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public AudioSource spawnSound;
    public AudioClip pickupSound;
    public float spinSpeed;
    public SpriteRenderer spriteRenderer;
    public GameObject pickupSparklesPrefab;
    public bool hasBeenPickedUp;
    public AudioSource hitBlockSound;
    public float timeLastPlayedHitBlockSound;
    public bool canPlaySound;

    //cache
    public Hero hero;
    public int value;
    public Rigidbody2D thisRigidbody2D;
    public AudioSource thisAudioSource;
    public static string fontColor = "#fbd85a";
    
    /// <summary>
    /// Adds extraCoins and gear_extraCoins for every hero in gameInfo, e.g. heroes with 1+2 and 0+1
    /// give 4.
    /// </summary>
    public static int GetExtraCoinsFromAllHeroPassives(Hero hero)
    {
        int sum = 0;

        for (var i = 0; i < hero.ui.gameInfo.heroes.Count; ++i)
        {
            Hero heroFromList = hero.ui.gameInfo.heroes[i];
            sum += heroFromList.passives.extraCoins + heroFromList.passives.gear_extraCoins;
        }

        return sum;
    }
	

	public void Init (Hero newHero, int newValue)
    {
        hero = newHero;
        value = newValue;
        // A value of 1 keeps the base size. Any other value doubles every axis, giving (1.0, 1.2,
        // 2.0).
        if (newValue == 1)
        {
            transform.localScale = new Vector3(0.5f, 0.6f, 1.0f);
        }
        else
        {
            transform.localScale = new Vector3(0.5f, 0.6f, 1.0f) * 2;
        }
        
        canPlaySound = true;
        hero.levelCreator.AddToCurrentLevel(gameObject);
        hasBeenPickedUp = false;
        spinSpeed = Random.Range(180.0f, 270.0f);
        // Starting at -2 lets the very first block hit play at once, since Time.time never drops
        // below 0.
        timeLastPlayedHitBlockSound = -2.0f;
        AddCollisionHandler();
        gameObject.SetActive(true);
    }

    public void Update()
    {
        if (spriteRenderer.isVisible)
        {
            spriteRenderer.transform.Rotate(0, spinSpeed * Time.deltaTime, 0);
        }
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // timeLastPlayedHitBlockSound throttles the sound to one per 0.3 s.
        if (Time.time >= timeLastPlayedHitBlockSound + 0.3f 
            && canPlaySound
            && coll.gameObject.CompareTag("Block")
            && spriteRenderer.isVisible
            && !hasBeenPickedUp)
        {
            hero.ui.vm.PlaySoundEffect(hero.ui.soundHelper.coinHitBlockSound); 
            timeLastPlayedHitBlockSound = Time.time;
        }
    }

    /// <summary>
    /// OnDisable clears canPlaySound, so sound comes back one second after reactivation. Init sets
    /// it directly instead.
    /// </summary>
    public void OnEnable()
    {
        if (!canPlaySound)
        {
            Invoke("EnableSound", 1.0f);
        }
    }

    public void EnableSound()
    {
        canPlaySound = true;
    }

    public void OnDisable()
    {
        thisRigidbody2D.Sleep();
        canPlaySound = false;
        thisAudioSource.playOnAwake = false;
    }

    public void AddCollisionHandler()
    {
        if (GetComponent<CoinCollisionHandler>()==null)
        {
            gameObject.AddComponent<CoinCollisionHandler>().coin = this;
        }
    }
}
