/*
 * Shows pooled pop-up text that is flung upward, grows in, then fades out. CreateFloatingText
 * takes an instance from the pool, creates or reuses the physics anchor it follows, sets the text
 * and target size, and calls Float. Float applies the launch force and schedules FadeOutText.
 * Update places the text at the anchor's screen position each frame, grows the font, fades the
 * alpha once fading starts, and returns the object to the pool when the fade ends.
 */
using System;
using UnityEngine;

public class FloatingText : MonoBehaviour
{
	public static void CreateFloatingText(Vector3 pos, string text, Color color, int fontSize, Hero hero)
	{
		FloatingText floatingText = hero.ui.poolManager.PutFloatingTextAtPosition(pos);
		// The anchor is created once per pooled instance. When the instance is reused, the anchor
		// is moved, and if it was inactive its velocity is zeroed before it is reactivated.
		if (floatingText.anchor == null)
		{
			floatingText.anchor = UnityEngine.Object.Instantiate<GameObject>(floatingText.rigidbodyPrefab, pos, Quaternion.identity);
			floatingText.anchorRigidbody2D = floatingText.anchor.GetComponent<Rigidbody2D>();
		}
		else
		{
			floatingText.anchor.transform.position = pos;
			if (!floatingText.anchor.gameObject.activeSelf)
			{
				floatingText.anchorRigidbody2D.velocity = Vector2.zero;
				floatingText.anchor.gameObject.SetActive(true);
			}
		}
		Vector3 position = floatingText.transform.position;
		position.z = -0.1f;
		floatingText.transform.position = position;
		floatingText.text.text = text;
		floatingText.text.color = color;
		// The font starts at size 1 and Update grows it to properFontSize.
		floatingText.text.fontSize = 1;
		floatingText.properFontSize = fontSize;
		floatingText.Float();
	}

	public static string FormatDamageForText(int damageAmount)
	{
		// Damage is shown negated. For example, 12 becomes "-12" in place of %NUMBER%.
		return LanguageManager.GetString("Combat_XHealth").Replace("%NUMBER%", (-damageAmount).ToString());
	}

	public void Float()
	{
		this.fadingOut = false;
		// The anchor is moved to the text's parent so that it moves on its own. The text itself is
		// positioned through pixelOffset, not through its transform.
		this.anchor.transform.parent = this.transform.parent;
		this.transform.position = new Vector3(0f, 0f, -0.1f);
		float upwardForce = UnityEngine.Random.Range(500f, 600f);
		// Larger text flies higher and stays longer. At size 18 or more the force is 1.3 times
		// higher and the text lasts 0.8 seconds. At 14 or less the force is 0.7 times lower and it
		// lasts 0.5 seconds. Sizes in between, such as 17, last 0.6 seconds.
		if (this.properFontSize >= 18)
		{
			upwardForce *= 1.3f;
			this.duration = 0.8f;
		}
		else if (this.properFontSize <= 14)
		{
			upwardForce *= 0.7f;
			this.duration = 0.5f;
		}
		else
		{
			this.duration = 0.6f;
		}
		// The font grows during the first quarter of the duration. For example, a 0.6 second text
		// reaches full size after 0.15 seconds.
		this.sshFontSize = SmoothStepHelper.CreateWithDuration(this.duration * 0.25f);
		this.anchorRigidbody2D.velocity = Vector2.zero;
		this.anchorRigidbody2D.AddForce(new Vector2(UnityEngine.Random.Range(-125f, 125f), upwardForce));
		base.Invoke("FadeOutText", this.duration);
	}

	public void Update()
	{
		// Converts the anchor's world position to screen pixels every frame, so the text follows
		// the physics anchor.
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(this.anchor.transform.position);
		this.thisGuiText.pixelOffset = new Vector2(screenPoint.x, screenPoint.y);
		this.text.fontSize = (int)Mathf.SmoothStep(1f, (float)this.properFontSize, this.sshFontSize.GetPercentage());
		if (this.fadingOut)
		{
			Color color = this.thisGuiText.color;
			color.a = Mathf.SmoothStep(1f, 0f, this.ssh.GetPercentage());
			this.thisGuiText.color = color;
			if (this.ssh.IsDone())
			{
				this.DestroyTextAndAnchor();
			}
		}
	}

	public void DestroyTextAndAnchor()
	{
		// Returning to the pool leaves the anchor in place. CreateFloatingText reuses it the next
		// time this instance is shown.
		base.GetComponent<PooledObject>().AddToPool();
	}

	public void FadeOutText()
	{
		this.fadingOut = true;
		// The fade lasts 0.6 of the duration. For example, a 0.8 second text fades over 0.48
		// seconds.
		this.ssh = SmoothStepHelper.CreateWithDuration(this.duration * 0.6f);
	}

	public GameObject rigidbodyPrefab;

	public GameObject anchor;

	public SmoothStepHelper ssh;

	public float duration;

	public SmoothStepHelper sshFontSize;

	public int properFontSize;

	public GUIText text;

	public bool fadingOut;

	public static Color HeartColor = new Color(0.14117648f, 0.9254902f, 0.18039216f, 0.9f);

	public static Color KeyColor = new Color(0.9411765f, 0.8980392f, 0.16078432f, 0.9f);

	public static Color CoinColor = new Color(1f, 0.9372549f, 0.34509805f, 0.9f);

	public static Color OgreBottleColor = new Color(0.7019608f, 0.44705883f, 0.85490197f, 0.9f);

	public static Color SoulColor = new Color(0f, 0.69803923f, 0.8392157f, 0.9f);

	public static Color ShrineColor = new Color(0.9490196f, 0.7137255f, 0.14509805f, 1f);

	public Color greenColor;

	public Color goldColor;

	public Color xpColor;

	public Color heartColor;

	public Color keyColor;

	public Color coinColor;

	public Color ogreBottleColor;

	public Color soulColor;

	public static int DefaultFontSize = 15;

	public static int CoinFontSize = 14;

	public static int EnemySlainFontSize = 18;

	public static int BlockedFontSize = 14;

	public static int DamageDealtFontSize = 14;

	public static int HealthReceivedFontSize = 17;

	public static int TreasureChestLootFontSize = 17;

	public static int StunnedFontSize = 19;

	public static int SmallKeyFontSize = 18;

	public static int SoulFontSize = 18;

	public static int WarningFontSize = 19;

	public static int HeroTookDamageFontSize = 17;

	public static int PotionConsumptionFontSize = 15;

	public static int ShrineSize = 18;

	public GUIText thisGuiText;

	public Rigidbody2D anchorRigidbody2D;
}
