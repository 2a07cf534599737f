/*
 * Sets up the combat log at start and builds its 50 icon rows. Each frame it shows the log while
 * the combat-log action is held and hides it on release, playing a sound on each change.
 */
using UnityEngine;

public class CombatLogController : MonoBehaviour
{
	public CombatLog combatLog;

	public AudioSource showSound;

	public AudioSource hideSound;

	public void Start()
	{
		combatLog.hero = Hero.GetHero();
		combatLog.isLocked = false;
		// i runs from 0 to 49, giving 50 groups, one per event the log keeps. Each row sits 17 px
		// above the last, e.g. i = 0 at y 17 and i = 49 at y 850, and all three icons of a row
		// share that height.
		for (int i = 0; i <= 49; i++)
		{
			CombatLogIconGroup component = Object.Instantiate(combatLog.iconGroupPrefab).GetComponent<CombatLogIconGroup>();
			component.transform.parent = combatLog.iconGroupContainer.transform;
			component.transform.localPosition = new Vector3(0f, 0f, 1f);
			float num = 17 + 17 * i;
			Rect pixelInset = component.icon1.pixelInset;
			pixelInset.y = num;
			component.icon1.pixelInset = pixelInset;
			Rect pixelInset2 = component.icon2.pixelInset;
			pixelInset2.y = num;
			component.icon2.pixelInset = pixelInset2;
			Rect pixelInset3 = component.icon3.pixelInset;
			pixelInset3.y = num;
			component.icon3.pixelInset = pixelInset3;
			combatLog.iconGroups.Add(component);
		}
	}

	public void Update()
	{
		MyUI ui = combatLog.hero.ui;
		if (Time.timeScale > 0f && HeroInput.GetAction(MimAction.CombatLog, combatLog.hero) && !ui.weaponWheel.IsActive())
		{
			if (!combatLog.gameObject.activeSelf)
			{
				combatLog.ShowCombatLog();
				ui.vm.PlaySoundEffect(showSound);
			}
		}
		else if (HeroInput.GetActionUp(MimAction.CombatLog, combatLog.hero) && combatLog.gameObject.activeSelf)
		{
			combatLog.HideCombatLog();
			ui.vm.PlaySoundEffect(hideSound);
		}
	}
}
