/*
 * Walks an object sideways by resetting its horizontal velocity and adding a force of plus or
 * minus 200 every frame. It toggles the sprite's x scale every 0.1 s. It reverses direction when
 * it touches a "Block" or "Hero" tagged object or a layer 8 object.
 */
using UnityEngine;

public class RedBandit : MonoBehaviour
{
	public SpriteRenderer spriteRenderer;
	public RedBanditSpear spear;
	public GameObject lastBlockHit;
	public GameObject lastMonsterHit;
	public float xForce;
	public Transform feet;
	public float timeSwitched;
	
	public void Start()
	{
		timeSwitched = 0;
		Invoke("FlipSprite", 0.1f);
		xForce = 200;
	}
	
	public void Update()
	{
		Rigidbody2D rigidbody2D = GetComponent<Rigidbody2D>();
		Vector2 velo = rigidbody2D.velocity;
		// Clearing x each frame means horizontal speed comes only from this frame's force, while y
		// is kept so gravity and jumps still act.
		velo.x = 0;
		rigidbody2D.velocity = velo;
		rigidbody2D.AddForce(new Vector2(xForce, 0));
	}
	
	public void FlipSprite()
	{
		// Any non-negative scale counts as facing right and becomes -1; otherwise it becomes 1.
		if (spriteRenderer.transform.localScale.x >= 0)
		{
			Vector3 scale = spriteRenderer.transform.localScale;
			scale.x = -1;
			spriteRenderer.transform.localScale = scale;
		}
		else
		{
			Vector3 scale = spriteRenderer.transform.localScale;
			scale.x = 1;
			spriteRenderer.transform.localScale = scale;
		}
		
		Invoke("FlipSprite", 0.1f);
	}
	
	public void Jump()
	{
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 250));
		// Once called, Jump re-invokes itself every 0.5–1 s.
		Invoke("Jump", Random.Range(0.5f, 1f));
	}
	
	public void OnCollisionStay2D(Collision2D coll)
	{
		ProcessCollision(coll);
	}
	
	public void OnCollisionEnter2D(Collision2D coll)
	{
		ProcessCollision(coll);
	}
	
	public void ProcessCollision(Collision2D coll)
	{
		if (coll.gameObject.tag == "Block")
		{
			SwitchXForce();
		}
		else
		if (coll.gameObject.tag == "Hero" || coll.gameObject.layer == 8)
		{
			SwitchXForce();
		}
	}
	
	public void SwitchXForce()
	{
		// OnCollisionStay2D fires on every physics step while touching, so this one-second
		// cooldown stops the direction from flipping back at once. A switch at t=5 allows the next
		// one at t≥6.
		if (Time.time >= timeSwitched + 1)
		{
			if (xForce == 200)
			{
				xForce = -200;
			}
			else
			{
				xForce = 200;
			}
			
			timeSwitched = Time.time;
		}
	}
}
