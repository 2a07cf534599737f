/*
 * Picks an autoaim target among monsters or boss bodies inside the main camera's visible
 * rectangle, keeping only those on the side the hero faces and preferring the smallest vertical
 * distance to the hero. Both searches return null during a cutscene, use their own fixed 40-slot
 * buffers, and test line of sight with a linecast from the projectile spawn point.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class WeaponWithAutoaim : Weapon2
{
	public Hero hero;
	/// <summary>
	/// Result buffers for the area queries; overlaps beyond 40 are not returned.
	/// </summary>
	public Collider2D[] monsterColliders = new Collider2D[40];
	public Collider2D[] bossBodyColliders = new Collider2D[40];
	public Monster lastClosestMonster;
	public SpriteRenderer redArrow;

	public Monster GetClosestMonster(Vector3 projectileSpawnPoint, bool requireLineOfSight)
	{
		if (hero.cutsceneController != null)
		{
			return null;
		}
		Vector3 bottomLeft = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
		Vector3 topRight = Camera.main.ScreenToWorldPoint(new Vector3((float)Screen.width, (float)Screen.height, 0f));
		Vector2 origin = new Vector2(bottomLeft.x, bottomLeft.y);
		Vector2 end = new Vector2(topRight.x, topRight.y);
		int count = Physics2D.OverlapAreaNonAlloc(origin, end, monsterColliders, 256);
		float closestDistance = 0f;
		Monster result = null;
		bool hasLineOfSight = false;
		for (int i = 0; i < count; i++)
		{
			Collider2D hit = monsterColliders[i];
			if (!hit)
			{
				continue;
			}
			Monster candidate = hit.gameObject.GetComponent<Monster>();
			if (candidate == null)
			{
				continue;
			}
			// Facing right (x scale zero or more) keeps targets at or right of the hero; facing
			// left keeps targets strictly left of it.
			if (!(hero.transform.localScale.x >= 0f && candidate.transform.position.x >= hero.transform.position.x) && !(hero.transform.localScale.x < 0f && candidate.transform.position.x < hero.transform.position.x))
			{
				continue;
			}
			RaycastHit2D blockingHit = default(RaycastHit2D);
			// Any collider in the linecast's layer mask between spawn point and target counts as
			// blocking.
			blockingHit = Physics2D.Linecast(new Vector2(projectileSpawnPoint.x, projectileSpawnPoint.y), new Vector2(candidate.transform.position.x, candidate.transform.position.y), 1);
			if (requireLineOfSight && (bool)blockingHit)
			{
				continue;
			}
			float distance = Mathf.Abs(hero.transform.position.y - candidate.transform.position.y);
			// A candidate wins if it is the first, is vertically closer, or, when line of sight is
			// optional, is unblocked while the current pick is blocked; e.g. a blocked monster 1
			// unit away loses to a clear one 3 units away that comes after it.
			if (closestDistance == 0f || distance < closestDistance || (!requireLineOfSight && !(bool)blockingHit && !hasLineOfSight))
			{
				closestDistance = distance;
				result = candidate;
				hasLineOfSight = !(bool)blockingHit;
			}
		}
		return result;
	}

	/// <summary>
	/// Same search as GetClosestMonster, run over boss-body colliders with a different layer mask.
	/// </summary>
	public BossBody GetClosestBossBody(Vector3 projectileSpawnPoint, bool requireLineOfSight)
	{
		if (hero.cutsceneController != null)
		{
			return null;
		}
		Vector3 bottomLeft = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
		Vector3 topRight = Camera.main.ScreenToWorldPoint(new Vector3((float)Screen.width, (float)Screen.height, 0f));
		Vector2 origin = new Vector2(bottomLeft.x, bottomLeft.y);
		Vector2 end = new Vector2(topRight.x, topRight.y);
		int count = Physics2D.OverlapAreaNonAlloc(origin, end, bossBodyColliders, 1073741824);
		float closestDistance = 0f;
		BossBody result = null;
		bool hasLineOfSight = false;
		for (int i = 0; i < count; i++)
		{
			Collider2D hit = bossBodyColliders[i];
			if (!hit)
			{
				continue;
			}
			BossBody candidate = hit.gameObject.GetComponent<BossBody>();
			if (candidate == null)
			{
				continue;
			}
			if (!(hero.transform.localScale.x >= 0f && candidate.transform.position.x >= hero.transform.position.x) && !(hero.transform.localScale.x < 0f && candidate.transform.position.x < hero.transform.position.x))
			{
				continue;
			}
			RaycastHit2D blockingHit = Physics2D.Linecast(new Vector2(projectileSpawnPoint.x, projectileSpawnPoint.y), new Vector2(candidate.transform.position.x, candidate.transform.position.y), 1);
			if (requireLineOfSight && (bool)blockingHit)
			{
				continue;
			}
			float distance = Mathf.Abs(hero.transform.position.y - candidate.transform.position.y);
			if (closestDistance == 0f || distance < closestDistance || (!requireLineOfSight && !(bool)blockingHit && !hasLineOfSight))
			{
				closestDistance = distance;
				result = candidate;
				hasLineOfSight = !(bool)blockingHit;
			}
		}
		// A hydra body is swapped for the BossBody on its boss's head, so aim goes to the head.
		if (result != null)
		{
			HydraBody hydraBody = result.GetComponent<HydraBody>();
			if (hydraBody != null)
			{
				result = hydraBody.boss.GetComponent<Hydra>().head.GetComponent<BossBody>();
			}
		}
		return result;
	}
}
