/*
 * Shows a bobbing arrow over the statue while any hero holds soul groups and the statue is not
 * busy, hiding it otherwise; each time it reappears the bob timer restarts.
 */
using UnityEngine;

public class LevelUpStatueArrow : MonoBehaviour
{
	private void LateUpdate()
	{
		bool flag = false;
		for (int i = 0; i < GameInfo.global.heroes.Count; i++)
		{
			if (GameInfo.global.heroes[i].soulGroups.Count > 0)
			{
				flag = true;
				break;
			}
		}
		if (this.spriteRenderer.gameObject.activeSelf && (!flag || this.statue.isBusy))
		{
			this.spriteRenderer.gameObject.SetActive(false);
		}
		else if (flag && !this.spriteRenderer.gameObject.activeSelf && !this.statue.isBusy)
		{
			this.ssh = SmoothStepHelper.CreateWithDuration(this.duration);
			this.spriteRenderer.gameObject.SetActive(true);
		}
		if (this.spriteRenderer.gameObject.activeSelf && this.spriteRenderer.isVisible)
		{
			// Both branches give the midpoint at 50%, so the arrow rises smoothly from
			// basePosition halfway toward highPosition and back, then the timer restarts the bob;
			// it moves only while visible.
			if (this.ssh.GetPercentage() <= 0.5f)
			{
				this.spriteRenderer.transform.localPosition = Vector3.Lerp(this.basePosition, this.highPosition, Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage()));
			}
			else
			{
				this.spriteRenderer.transform.localPosition = Vector3.Lerp(this.highPosition, this.basePosition, Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage()));
			}
			if (this.ssh.IsDone())
			{
				this.ssh = SmoothStepHelper.CreateWithDuration(this.duration);
			}
		}
	}

	public LevelUpStatue statue;

	public SpriteRenderer spriteRenderer;

	public SmoothStepHelper ssh;

	[Header("Arrow Positions")]
	public Vector3 basePosition;

	public Vector3 highPosition;

	public float duration;
}
