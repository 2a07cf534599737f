/*
 * Lays out the registered player HUDs side by side, centred on the screen with a 10-pixel gap, and
 * recomputes the layout every LateUpdate so the current screen width is always used.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerHudManager : MonoBehaviour
{
    public List<PlayerHud> huds = new List<PlayerHud>();

    /// <summary>
    /// Every panel is taken to be as wide as the first one. Only counts of 2, 3 or 4 are laid out,
    /// and other counts leave the positions as they are. Only x changes, divided by the screen
    /// width into normalised units.
    /// </summary>
    public void UpdateHudPositions()
    {
        float hudWidth = huds[0].background.pixelInset.width;
        int screenCenterX = Mathf.RoundToInt((float)Screen.width * 0.5f);
        float firstHudX = 0f;
        float secondHudX = 0f;
        float thirdHudX = 0f;
        float fourthHudX = 0f;
        float gap = 10f;
        switch (huds.Count)
        {
            // For example, with a 1280-pixel screen and 200-pixel panels, two HUDs start at 435
            // and 645, leaving the gap at the centre of 640.
            case 2:
                firstHudX = (float)screenCenterX - gap * 0.5f - hudWidth;
                huds[0].transform.localPosition = new Vector3(firstHudX / (float)Screen.width, huds[0].transform.localPosition.y, huds[0].transform.localPosition.z);
                secondHudX = (float)screenCenterX + gap * 0.5f;
                huds[1].transform.localPosition = new Vector3(secondHudX / (float)Screen.width, huds[1].transform.localPosition.y, huds[1].transform.localPosition.z);
                break;
            // With three HUDs the middle one is centred, so the same example gives 330, 540 and
            // 750.
            case 3:
                firstHudX = (float)screenCenterX - hudWidth * 0.5f - gap - hudWidth;
                huds[0].transform.localPosition = new Vector3(firstHudX / (float)Screen.width, huds[0].transform.localPosition.y, huds[0].transform.localPosition.z);
                secondHudX = (float)screenCenterX - hudWidth * 0.5f;
                huds[1].transform.localPosition = new Vector3(secondHudX / (float)Screen.width, huds[1].transform.localPosition.y, huds[1].transform.localPosition.z);
                thirdHudX = (float)screenCenterX + hudWidth * 0.5f + gap;
                huds[2].transform.localPosition = new Vector3(thirdHudX / (float)Screen.width, huds[2].transform.localPosition.y, huds[2].transform.localPosition.z);
                break;
            // With four HUDs, two sit on each side of the centre gap, giving 225, 435, 645 and 855
            // in the same example.
            case 4:
                firstHudX = (float)screenCenterX - gap * 0.5f - hudWidth - gap - hudWidth;
                huds[0].transform.localPosition = new Vector3(firstHudX / (float)Screen.width, huds[0].transform.localPosition.y, huds[0].transform.localPosition.z);
                secondHudX = (float)screenCenterX - gap * 0.5f - hudWidth;
                huds[1].transform.localPosition = new Vector3(secondHudX / (float)Screen.width, huds[1].transform.localPosition.y, huds[1].transform.localPosition.z);
                thirdHudX = (float)screenCenterX + gap * 0.5f;
                huds[2].transform.localPosition = new Vector3(thirdHudX / (float)Screen.width, huds[2].transform.localPosition.y, huds[2].transform.localPosition.z);
                fourthHudX = (float)screenCenterX + gap * 0.5f + hudWidth + gap;
                huds[3].transform.localPosition = new Vector3(fourthHudX / (float)Screen.width, huds[3].transform.localPosition.y, huds[3].transform.localPosition.z);
                break;
        }
    }

    public void LateUpdate()
    {
        UpdateHudPositions();
    }
}
