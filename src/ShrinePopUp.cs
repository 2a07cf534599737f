/*
 * Tooltip that places the base equipment text box above a shrine on screen, with a pointer
 * triangle centered beneath it.
 */
using System;
using UnityEngine;

[Serializable]
public class ShrinePopUp : HeroEquipmentText
{
    public Shrine shrine;

    public GUITexture triangle;
    public bool lootIsAnUpgrade;

    /// <summary>
    /// Converts shrine.popUpPoint to screen pixels, then to 0-1 screen fractions for the GUITexture
    /// position. For example, x 500 on a 1000 px screen with a 200 px wide background gives
    /// (500-10-100)/1000 = 0.39. Returns false whatever the base returned.
    /// </summary>
    public override bool SetText(string newTitleText, Color newTitleColor, int newStars, string newDescription, GameObject correspondingGameObject, Hero hero)
    {
        // An empty description is replaced with a placeholder; a null description would throw on
        // Length.
        if (newDescription.Length == 0)
        {
            newDescription = "Description needed.";
        }

        base.SetText(newTitleText, newTitleColor, newStars, newDescription, correspondingGameObject, hero);

        Vector2 worldToScreenPoint = Camera.main.WorldToScreenPoint(shrine.popUpPoint.position);

        float screenHeight = (float)Screen.height;

        Vector3 pos = transform.position;
        pos.x = ((worldToScreenPoint.x - 10f - background.pixelInset.width * 0.5f) / Screen.width);
        pos.y = ((worldToScreenPoint.y + 10f + 5f + 14f + Mathf.Abs(background.pixelInset.height)) / screenHeight);
        transform.position = pos;

        Rect tr = triangle.pixelInset;
        tr.x = background.pixelInset.x + background.pixelInset.width * 0.5f - triangle.pixelInset.width * 0.5f;
        // Height goes through Mathf.Abs because the inset height may be negative, and the triangle
        // is placed directly under the background's lower edge.
        tr.y = background.pixelInset.y - Mathf.Abs(background.pixelInset.height) - triangle.pixelInset.height;
        triangle.pixelInset = tr;

        gameObject.SetActive(true);
        return false;
    }

    /// <summary>
    /// Hides the pop-up every frame, so it stays shown only while SetText keeps being called.
    /// </summary>
    public void Update() 
    { 
        gameObject.SetActive(false);
    }
}
