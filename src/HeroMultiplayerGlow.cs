/*
 * Tints a glow sprite by player color and keeps it unrotated.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class HeroMultiplayerGlow : MonoBehaviour
{
	public HeroMultiplayerGlow()
	{
	}

	public void SetColor(PlayerColor pc)
	{
		// A value not listed here leaves the sprite's current color unchanged.
		switch (pc)
		{
		case PlayerColor.Green:
			this.sr.color = this.green;
			break;
		case PlayerColor.Red:
			this.sr.color = this.red;
			break;
		case PlayerColor.Blue:
			this.sr.color = this.blue;
			break;
		case PlayerColor.Turquoise:
			this.sr.color = this.turquoise;
			break;
		case PlayerColor.Pink:
			this.sr.color = this.pink;
			break;
		case PlayerColor.Purple:
			this.sr.color = this.purple;
			break;
		case PlayerColor.Orange:
			this.sr.color = this.orange;
			break;
		case PlayerColor.Yellow:
			this.sr.color = this.yellow;
			break;
		}
	}

	public void LateUpdate()
	{
		// Runs after every Update and resets the world rotation, so tilts inherited from parent
		// transforms never show on the glow.
		base.transform.rotation = Quaternion.identity;
	}

	public SpriteRenderer sr;
	public Color green;
	public Color red;
	public Color blue;
	public Color turquoise;
	public Color pink;
	public Color purple;
	public Color orange;
	public Color yellow;
}
