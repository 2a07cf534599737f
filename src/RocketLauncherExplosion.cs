/*
 * A one-shot explosion visual. Init registers it with the level, starts a 1.1 second fade window
 * and plays its sound at a random pitch between 0.8 and 1. Update then eases the gradient's alpha
 * from 0.5608 down to 0.
 */
using System;
using UnityEngine;

public class RocketLauncherExplosion : MonoBehaviour
{
    public SpriteRenderer circleGradient;

    public float startTime;
    public float endTime;
    public float duration;

    public void Init(Hero newHero)
    {
        newHero.levelCreator.AddToCurrentLevel(gameObject);
        duration = 1.1f;
        startTime = Time.time;
        endTime = startTime + duration;

        GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.8f, 1f);
        newHero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
    }
    public void Update()
    {
        // t passes 1 once the duration is over. Mathf.SmoothStep clamps t, so the alpha then stays
        // at 0.
        float t = (Time.time - startTime) / duration;
        Color p = circleGradient.color;
        p.a = Mathf.SmoothStep(0.5608f, 0.0f, t);
        circleGradient.color = p;
    }
}
