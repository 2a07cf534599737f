/*
 * Shows an item pop-up above a player's HUD panel for three seconds. SetText fills the inherited
 * text, positions the box against the avatar and interaction prompt, and schedules Hide. While the
 * pop-up is active, PlayerHud calls Reposition each frame so it follows the prompt's height.
 */
using UnityEngine;

[System.Serializable]
public class PlayerHudItemPopUp : HeroEquipmentText
{
    public PlayerHud playerHud;

    public GUITexture triangle;

    public GUITexture borderTop;

    public GUITexture borderBottom;

    public GUITexture borderLeft;

    public GUITexture borderRight;

    /// <summary>
    /// Colours the pop-up's frame and the same HUD's prompt frame together so both boxes match.
    /// </summary>
    public void SetBorderColor(Color c)
    {
        borderTop.color = c;
        borderBottom.color = c;
        borderLeft.color = c;
        borderRight.color = c;
        playerHud.interactionText.borderTop.color = c;
        playerHud.interactionText.borderBottom.color = c;
        playerHud.interactionText.borderLeft.color = c;
        playerHud.interactionText.borderRight.color = c;
    }

    public override bool SetText(string newTitleText, Color newTitleColor, int newStars, string newDescription, GameObject correspondingGameObject, Hero hero)
    {
        // Cancelling first drops any Hide still pending from an earlier pop-up, so each new item
        // gets its full 3 seconds.
        CancelInvoke();
        base.SetText(newTitleText, newTitleColor, newStars, newDescription, correspondingGameObject, hero);
        Reposition();
        triangle.gameObject.SetActive(false);
        base.gameObject.SetActive(true);
        Invoke("Hide", 3f);
        return false;
    }

    public void Reposition()
    {
        Rect screenRect = playerHud.avatar.GetScreenRect();
        Rect screenRect2 = playerHud.background.GetScreenRect();
        float num = ((!playerHud.interactionText.gameObject.activeSelf) ? 0f : (playerHud.interactionText.background.pixelInset.height + 6f));
        Vector3 position = base.transform.position;
        // The position is divided by the screen size into normalised units. It sits 9 pixels left
        // of the panel, and above the avatar top by 4 pixels, plus the prompt height and 6 when
        // the prompt is shown, plus 19 more and the box's own height. For example, on a 720-pixel
        // screen with the avatar top at 100, no prompt and a 40-pixel box, y is 163 / 720, about
        // 0.23.
        position.x = (screenRect2.xMin - 9f) / (float)Screen.width;
        position.y = (screenRect.yMax + 4f + num + 5f + 14f + Mathf.Abs(background.pixelInset.height)) / (float)Screen.height;
        base.transform.position = position;
        // The frame strips follow the background's edges; the side strips sit at its left and
        // right and are 2 pixels shorter than the box.
        Rect pixelInset = borderTop.pixelInset;
        pixelInset.y = background.pixelInset.y;
        pixelInset.x = background.pixelInset.x;
        pixelInset.width = background.pixelInset.width;
        borderTop.pixelInset = pixelInset;
        Rect pixelInset2 = borderLeft.pixelInset;
        pixelInset2.y = background.pixelInset.y + 1f;
        pixelInset2.x = background.pixelInset.x - 1f;
        pixelInset2.height = background.pixelInset.height - 2f;
        borderLeft.pixelInset = pixelInset2;
        Rect pixelInset3 = borderRight.pixelInset;
        pixelInset3.y = background.pixelInset.y + 1f;
        pixelInset3.x = background.pixelInset.x + background.pixelInset.width;
        pixelInset3.height = background.pixelInset.height - 2f;
        borderRight.pixelInset = pixelInset3;
        Rect pixelInset4 = borderBottom.pixelInset;
        pixelInset4.x = background.pixelInset.x;
        pixelInset4.y = background.pixelInset.y + background.pixelInset.height - 1f;
        pixelInset4.width = background.pixelInset.width;
        borderBottom.pixelInset = pixelInset4;
    }

    public void Hide()
    {
        CancelInvoke();
        base.gameObject.SetActive(false);
    }
}
