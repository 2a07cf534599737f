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
        float num = huds[0].background.pixelInset.width;
        int num2 = Mathf.RoundToInt((float)Screen.width * 0.5f);
        float b = 0f;
        float b2 = 0f;
        float num3 = 0f;
        float b3 = 0f;
        float num4 = 10f;
        switch (huds.Count)
        {
            // For example, with a 1280-pixel screen and 200-pixel panels, two HUDs start at 435
            // and 645, leaving the gap at the centre of 640.
            case 2:
                b = (float)num2 - num4 * 0.5f - num;
                huds[0].transform.localPosition = new Vector3(b / (float)Screen.width, huds[0].transform.localPosition.y, huds[0].transform.localPosition.z);
                b2 = (float)num2 + num4 * 0.5f;
                huds[1].transform.localPosition = new Vector3(b2 / (float)Screen.width, huds[1].transform.localPosition.y, huds[1].transform.localPosition.z);
                break;
            // With three HUDs the middle one is centred, so the same example gives 330, 540 and
            // 750.
            case 3:
                b = (float)num2 - num * 0.5f - num4 - num;
                huds[0].transform.localPosition = new Vector3(b / (float)Screen.width, huds[0].transform.localPosition.y, huds[0].transform.localPosition.z);
                b2 = (float)num2 - num * 0.5f;
                huds[1].transform.localPosition = new Vector3(b2 / (float)Screen.width, huds[1].transform.localPosition.y, huds[1].transform.localPosition.z);
                num3 = (float)num2 + num * 0.5f + num4;
                huds[2].transform.localPosition = new Vector3(num3 / (float)Screen.width, huds[2].transform.localPosition.y, huds[2].transform.localPosition.z);
                break;
            // With four HUDs, two sit on each side of the centre gap, giving 225, 435, 645 and 855
            // in the same example.
            case 4:
                b = (float)num2 - num4 * 0.5f - num - num4 - num;
                huds[0].transform.localPosition = new Vector3(b / (float)Screen.width, huds[0].transform.localPosition.y, huds[0].transform.localPosition.z);
                b2 = (float)num2 - num4 * 0.5f - num;
                huds[1].transform.localPosition = new Vector3(b2 / (float)Screen.width, huds[1].transform.localPosition.y, huds[1].transform.localPosition.z);
                num3 = (float)num2 + num4 * 0.5f;
                huds[2].transform.localPosition = new Vector3(num3 / (float)Screen.width, huds[2].transform.localPosition.y, huds[2].transform.localPosition.z);
                b3 = (float)num2 + num4 * 0.5f + num + num4;
                huds[3].transform.localPosition = new Vector3(b3 / (float)Screen.width, huds[3].transform.localPosition.y, huds[3].transform.localPosition.z);
                break;
        }
    }

    public void LateUpdate()
    {
        UpdateHudPositions();
    }
}
