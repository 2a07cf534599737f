/*
 * Moves and zooms a set of orthographic cameras to follow the hero. With one hero it eases toward
 * a target attached to that hero and, on mobile, picks a size by screen shape. With two or more it
 * eases toward the heroes' average position and grows the size until all of them fit in the middle
 * of the screen. SetSize writes to every camera and also overwrites targetSize, which is why
 * Update saves and restores that field.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraContainer : MonoBehaviour
{
    public List<Camera> cameras = new List<Camera>();
    public GameObject target;
    public Hero hero;
    public StealthKillZoom stealthKillZoom;
    public float targetSize;
    public float coopTargetSize;
    public float iPhoneTargetSize;
    public float iPadTargetSize;

    public void Awake()
    {
        if (hero == null)
        {
            hero = Hero.GetHero();
        }
        // The follow target rides on the hero at its origin, and the container starts there.
        target.transform.parent = hero.transform;
        target.transform.localPosition = Vector3.zero;
        base.transform.position = target.transform.position;
    }

    public void Update()
    {
        if (hero.ui.gameInfo.heroes.Count < 2)
        {
            if ((bool)hero.mobileButtonArea)
            {
                // 4:3 screens use the iPad size and others the iPhone size; SetSize runs only when
                // the size changes.
                if (hero.mobileButtonArea.screenIsFourThree)
                {
                    if (targetSize != iPadTargetSize)
                    {
                        SetSize(iPadTargetSize);
                    }
                }
                else if (targetSize != iPhoneTargetSize)
                {
                    SetSize(iPhoneTargetSize);
                }
            }
            // Each frame closes 2.5 × deltaTime of the remaining gap.
            base.transform.position = Vector3.Lerp(base.transform.position, target.transform.position, Time.deltaTime * 2.5f);
            return;
        }
        Vector2 heroesCenter = Vector2.zero;
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            Hero otherHero = this.hero.ui.gameInfo.heroes[i];
            heroesCenter += (Vector2)otherHero.transform.position;
        }
        heroesCenter /= (float)this.hero.ui.gameInfo.heroes.Count;
        float hudHeight = this.hero.ui.playerHudManager.huds[0].background.pixelInset.height + 10f;
        Vector3 screenOriginWorld = cameras[0].ScreenToWorldPoint(new Vector2(0f, 0f));
        float hudWorldHeight = cameras[0].ScreenToWorldPoint(new Vector2(0f, hudHeight)).y - screenOriginWorld.y;
        // Lowers the aim point by half the HUD height (its pixel height plus 10) converted to
        // world units.
        heroesCenter.y -= hudWorldHeight * 0.5f;
        base.transform.position = Vector3.Lerp(base.transform.position, heroesCenter, Time.deltaTime * 2.5f);
        bool isResizing = true;
        float orthographicSize = cameras[0].orthographicSize;
        float savedTargetSize = targetSize;
        // Tests from targetSize and grows by 1 unit per pass until every hero lies within 15% to
        // 85% of the screen on both axes; starting at 5 and fitting at 7 leaves coopTargetSize at
        // 7.
        SetSize(targetSize);
        while (isResizing)
        {
            bool allHeroesOnScreen = true;
            for (int j = 0; j < this.hero.ui.gameInfo.heroes.Count; j++)
            {
                Hero otherHero = this.hero.ui.gameInfo.heroes[j];
                Vector3 heroScreenPosition = cameras[0].WorldToScreenPoint(otherHero.transform.position);
                if (heroScreenPosition.x < (float)Screen.width * 0.15f || heroScreenPosition.x > (float)Screen.width * 0.85f || heroScreenPosition.y > (float)Screen.height * 0.85f || heroScreenPosition.y < (float)Screen.height * 0.15f)
                {
                    allHeroesOnScreen = false;
                    break;
                }
            }
            if (allHeroesOnScreen)
            {
                isResizing = false;
                // Restores the size from the start of the frame before easing.
                SetSize(orthographicSize);
            }
            else
            {
                coopTargetSize = cameras[0].orthographicSize + 1f;
                SetSize(coopTargetSize);
            }
        }
        // The size moves 0.75 × deltaTime of the way toward coopTargetSize; if the heroes fit at
        // once, coopTargetSize keeps its earlier value.
        SetSize(Mathf.Lerp(orthographicSize, coopTargetSize, Time.deltaTime * 0.75f));
        // Restored because every SetSize call above overwrote it.
        targetSize = savedTargetSize;
    }

    public void SetSize(float size)
    {
        targetSize = size;
        for (int i = 0; i < cameras.Count; i++)
        {
            Camera camera = cameras[i];
            if (camera != null)
            {
                camera.orthographicSize = size;
            }
        }
    }
}
