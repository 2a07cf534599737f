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
            base.transform.position = Vector3.Lerp(base.transform.position, target.transform.position, Time.deltaTime * 2.5f);
            return;
        }
        Vector2 zero = Vector2.zero;
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
        {
            Hero hero = this.hero.ui.gameInfo.heroes[i];
            zero += (Vector2)hero.transform.position;
        }
        zero /= (float)this.hero.ui.gameInfo.heroes.Count;
        float num = this.hero.ui.playerHudManager.huds[0].background.pixelInset.height + 10f;
        Vector3 vector = cameras[0].ScreenToWorldPoint(new Vector2(0f, 0f));
        float num2 = cameras[0].ScreenToWorldPoint(new Vector2(0f, num)).y - vector.y;
        zero.y -= num2 * 0.5f;
        base.transform.position = Vector3.Lerp(base.transform.position, zero, Time.deltaTime * 2.5f);
        bool flag = true;
        float orthographicSize = cameras[0].orthographicSize;
        float num3 = targetSize;
        SetSize(targetSize);
        while (flag)
        {
            bool flag2 = true;
            for (int j = 0; j < this.hero.ui.gameInfo.heroes.Count; j++)
            {
                Hero hero2 = this.hero.ui.gameInfo.heroes[j];
                Vector3 vector2 = cameras[0].WorldToScreenPoint(hero2.transform.position);
                if (vector2.x < (float)Screen.width * 0.15f || vector2.x > (float)Screen.width * 0.85f || vector2.y > (float)Screen.height * 0.85f || vector2.y < (float)Screen.height * 0.15f)
                {
                    flag2 = false;
                    break;
                }
            }
            if (flag2)
            {
                flag = false;
                SetSize(orthographicSize);
            }
            else
            {
                coopTargetSize = cameras[0].orthographicSize + 1f;
                SetSize(coopTargetSize);
            }
        }
        SetSize(Mathf.Lerp(orthographicSize, coopTargetSize, Time.deltaTime * 0.75f));
        targetSize = num3;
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
