using System.Xml.Serialization;
using UnityEngine;
using System.Text;

/// <summary>
/// A pickup that heals the living heroes when touched.
/// </summary>
public class Heart : MonoBehaviour
{
	/// <summary>
	/// Font colors used for the heart and the healed amount in the combat log.
	/// </summary>
	public static string fontColor = "#ff0000";
	public static string healingFontColor = "#24ec2e";
	
	/// <summary>
	/// The pickup heart sprite renderer.
	/// </summary>
	public SpriteRenderer spriteRenderer;
	
	/// <summary>
	/// The pickup sound for the heart.
	/// </summary>
	public AudioClip pickupSound;
	
	/// <summary>
	/// The timer used to control jumping.
	/// </summary>
	public Timer jumpTimer = new Timer ();
	
	/// <summary>
	/// Controls the jump speed of the heart.
	/// </summary>
	public float jumpSpeed;
	
	/// <summary>
	/// The pickup prefab.  This will spawn when a heart is picked up.
	/// </summary>
	public GameObject pickupPrefab;
	
	public bool isSuperHeart;
	
	public CircleCollider2D physicalCircleCollider;
	
	public int amountToHeal;
	
	/// <summary>
	/// Adds the heart to the current level and starts its jumping.
	/// </summary>
	/// <param name="newHero">New hero.</param>
	public void Init (Hero newHero)
	{
		amountToHeal = 1;
		newHero.levelCreator.AddToCurrentLevel (gameObject);
		
		jumpSpeed = Random.Range (1f, 1.2f);
		ResetJumpTimer ();
		gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Resets the timer that controls how frequently the heart jumps.
	/// </summary>
	void ResetJumpTimer ()
	{
		jumpTimer.SetNewDuration (jumpSpeed);
	}
		
	private void Update ()
	{
		if (jumpTimer.IsDone == true) {
			Jump ();
		}
	}
	
	/// <summary>
	/// The heart will be picked up if a hero touches it.
	/// </summary>
	/// <param name="coll">Coll.</param>
	public void OnTriggerEnter2D (Collider2D coll)
	{
		ProcessTrigger (coll);
	}
	
	void ProcessTrigger (Collider2D coll)
	{
		if (coll.gameObject.CompareTag ("Hero")) {
			//Style of combat log text, and the amount healed
			Hero hero = coll.gameObject.GetComponent <Hero> ();
			CombatLog cl = hero.ui.combatLog;
			for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i ++) {
				Hero hero2 = hero.ui.gameInfo.heroes [i];
				if (hero2.isAlive) {
					//Sound effects
					OneShotAudioPlayer.Global.PlayAudioClip (pickupSound, hero2.ui.vm.sfxLevel * 0.1f, hero2);
					//Change health
					if (isSuperHeart) {
						hero2.stats.healthRecovered += (hero2.maxHealth - hero2.health);
						hero2.health = hero2.maxHealth;
						
						StringBuilder sb = new StringBuilder ();
						sb.Append (LanguageManager.GetString ("Combat_CharacterNameRestoredYouToFullHealth"));
						sb.Replace ("%CHARACTER_NAME%", "<color=" + QuestGiver.fontColor + ">" + LanguageManager.GetString ("Character_LadyTallowmere") + "</color>");
						cl.AddEntryWithTextures (sb.ToString (), cl.questGiverTexture, null, null);
					} else {
						StringBuilder sb = new StringBuilder ();
						sb.Append (LanguageManager.GetString ("Combat_YouPickedUpHeartAndRecoveredXHealth"));
						sb.Replace ("%COLOR_A%", "<color=" + fontColor + ">");
						sb.Replace ("%COLOR_B%", "<color=" + healingFontColor + ">");
						sb.Replace ("%NUMBER%", amountToHeal.ToString ());
						sb.Replace ("%COLOR_OFF%", "</color>");
						cl.AddEntryWithTextures (sb.ToString (), cl.heartTexture, cl.plusTexture, cl.heartTexture);
						hero2.stats.healthRecovered += amountToHeal;
						hero2.health += amountToHeal;
					}
					
					hero2.heartSparkles.Emit (isSuperHeart ? 60 : 20);
					hero2.heartGradient.gameObject.SetActive (false);
					hero2.heartGradient.gameObject.SetActive (true);
					//Pickup particle emissions
					GameObject overheadTexture = Object.Instantiate (pickupPrefab, transform.position, Quaternion.identity);
					//Floating healing text
					StringBuilder sb2 = new StringBuilder ();
					sb2.Append ("+");
					sb2.Append (LanguageManager.GetString ("Combat_XHealth"));
					if (isSuperHeart) {
						overheadTexture.GetComponent <ParticleSystem>().Emit (35);
						
						sb2.Replace ("%NUMBER%", hero2.maxHealth.ToString ());
						FloatingText.CreateFloatingText (hero2.floatingTextSpawnPoint.transform.position, sb2.ToString (), FloatingText.HeartColor, FloatingText.HealthReceivedFontSize, hero2);
					} else {
						sb2.Replace ("%NUMBER%", amountToHeal.ToString ());
						FloatingText.CreateFloatingText (hero2.floatingTextSpawnPoint.transform.position, sb2.ToString (), FloatingText.HeartColor, FloatingText.HealthReceivedFontSize, hero2);
						overheadTexture.GetComponent <ParticleSystem>().Emit (10);
					}
					
					GetComponent <PooledObject>().AddToPool ();
				}
			}
		}
	}
	
	/// <summary>
	/// The heart will occasionally jump using its Rigidbody2D.
	/// </summary>
	public void Jump ()
	{
		if (spriteRenderer.isVisible) {
			GetComponent <Rigidbody2D>().AddForce (new Vector2 (0f, 40f));
		}
		ResetJumpTimer ();
	}
	
	public void OnDisable ()
	{
		GetComponent <Rigidbody2D>().Sleep ();
	}
}
