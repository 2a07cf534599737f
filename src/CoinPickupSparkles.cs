/*
 * Short-lived sparkle effect. It registers with the level, fades a circle gradient's alpha over
 * one second, and destroys itself when that second ends.
 */
using UnityEngine;

public class CoinPickupSparkles : MonoBehaviour
{
    public SpriteRenderer circleGradient;
    public SmoothStepHelper circleSmoothHelper;

    public void Init(Hero newHero)
    {
        newHero.levelCreator.AddToCurrentLevel(gameObject);
        circleSmoothHelper = SmoothStepHelper.CreateWithDuration(1.0f);
        gameObject.SetActive(true);
        Invoke("DestroyThis", 1.0f);
    }

    public void Update()
    {
        Color newColor = circleGradient.color;
        // Alpha eases from 0.3765 down to 0 as the helper's percentage goes from 0 to 1.
        newColor.a = Mathf.SmoothStep(0.3765f, 0, circleSmoothHelper.GetPercentage());
        circleGradient.color = newColor;
    }

    public void DestroyThis()
    {
        GameObject.Destroy(gameObject);
    }
}
