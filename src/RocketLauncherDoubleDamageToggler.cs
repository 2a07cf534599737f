/*
 * Mirrors this component's enabled state onto one effect object of the rocket currently loaded in
 * the launcher. Enabling it switches on the effect matching stoneEffectToToggle, and disabling it
 * switches that effect off. Any stone type other than DoubleDamage, Cold or Fire changes nothing.
 */
using UnityEngine;

public class RocketLauncherDoubleDamageToggler : MonoBehaviour
{
    public RocketLauncher rocketLaucher;

    public ShrineStoneType stoneEffectToToggle;

    public void OnEnable()
    {
        // Unity's bool conversion is false when no rocket is loaded or when it has been destroyed,
        // so nothing is toggled in that case.
        if (rocketLaucher.loadedRocket)
        {
            switch (stoneEffectToToggle)
            {
                case ShrineStoneType.DoubleDamage:
                    rocketLaucher.loadedRocket.GetComponent<RocketLauncherRocket>().doubleDamageEffect.SetActive(value: true);
                    break;
                case ShrineStoneType.Cold:
                    rocketLaucher.loadedRocket.GetComponent<RocketLauncherRocket>().coldEffect.SetActive(value: true);
                    break;
                case ShrineStoneType.Fire:
                    rocketLaucher.loadedRocket.GetComponent<RocketLauncherRocket>().fireEffect.SetActive(value: true);
                    break;
            }
        }
    }

    private void OnDisable()
    {
        // Uses the same guard and mapping as OnEnable, so each effect switched on there is
        // switched off here.
        if (rocketLaucher.loadedRocket)
        {
            switch (stoneEffectToToggle)
            {
                case ShrineStoneType.DoubleDamage:
                    rocketLaucher.loadedRocket.GetComponent<RocketLauncherRocket>().doubleDamageEffect.SetActive(value: false);
                    break;
                case ShrineStoneType.Cold:
                    rocketLaucher.loadedRocket.GetComponent<RocketLauncherRocket>().coldEffect.SetActive(value: false);
                    break;
                case ShrineStoneType.Fire:
                    rocketLaucher.loadedRocket.GetComponent<RocketLauncherRocket>().fireEffect.SetActive(value: false);
                    break;
            }
        }
    }
}
