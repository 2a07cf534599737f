/*
 * Gives each big gem its own color from a pool kept on the level creator, and can seat the gem in
 * a holder. Start picks a random sprite from the pool and removes it, so later gems can't draw the
 * same one. An empty pool logs a warning and leaves the sprite unchanged.
 */
using System;
using UnityEngine;

public class BigGem : MonoBehaviour
{
	public void Start()
	{
		this.levelCreator = LevelCreator.GetLevelCreator();
		if (this.levelCreator.bigGemSpritesAvailable.Count <= 0)
		{
			Debug.LogWarning("Ran out of Big Gem colours to use!");
		}
		else
		{
			// The integer Range excludes its upper bound, so the index is always valid: with 3
			// sprites it is 0, 1 or 2.
			int index = UnityEngine.Random.Range(0, this.levelCreator.bigGemSpritesAvailable.Count);
			this.spriteRenderer.sprite = this.levelCreator.bigGemSpritesAvailable[index];
			this.levelCreator.bigGemSpritesAvailable.Remove(this.spriteRenderer.sprite);
		}
	}

	public void PlaceIntoHolder(GameObject holder)
	{
		base.transform.parent = holder.transform;
		// Sits slightly above the holder's origin at three-quarter size.
		base.transform.localPosition = new Vector3(0f, 0.09f, 0f);
		base.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
	}

	public SpriteRenderer spriteRenderer;

	public SpriteRenderer glow;

	public Sprite blue;

	public Sprite gold;

	public Sprite green;

	public Sprite lime;

	public Sprite magenta;

	public Sprite orange;

	public Sprite pink;

	public Sprite purple;

	public Sprite red;

	public Sprite turquoise;

	public Color blueGlow;

	public Color goldGlow;

	public Color greenGlow;

	public Color limeGlow;

	public Color magentaGlow;

	public Color orangeGlow;

	public Color pinkGlow;

	public Color purpleGlow;

	public Color redGlow;

	public Color turquoiseGlow;

	public LevelCreator levelCreator;
}
