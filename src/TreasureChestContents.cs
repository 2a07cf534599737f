using UnityEngine;

/// <summary>
/// Holds the loot of a treasure chest (the object is tagged "TreasureChestContents", which the
/// weapons check to stay idle while they lie in a chest). SetMovement, called when the chest
/// opens, eases the loot up out of the chest. A shield, outfit or headgear is parented to the
/// lid by TreasureChest and rises with it, so it only moves by yOffset.
/// </summary>
public class TreasureChestContents : MonoBehaviour
{
    public bool containsShield;
    public bool containsOutfit;
    public bool containsHeadgear;
    public float yOffset;
    public float riseHeight = 1f;
    public float duration = 1.35f;
    public bool hasOrigLocalPosition;
    public Vector3 origLocalPosition;
    public Vector3 targetLocalPosition;
    public SmoothStepHelper ssh;
    public bool isMoving;

    public void SetMovement()
    {
        if (!hasOrigLocalPosition)
        {
            origLocalPosition = transform.localPosition;
            hasOrigLocalPosition = true;
        }
        float rise = (containsShield || containsOutfit || containsHeadgear) ? 0f : riseHeight;
        targetLocalPosition = origLocalPosition + new Vector3(0f, rise + yOffset, 0f);
        transform.localPosition = origLocalPosition;
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        isMoving = true;
    }

    public void Update()
    {
        if (isMoving)
        {
            float percentage = Mathf.SmoothStep(0f, 1f, ssh.GetPercentage());
            transform.localPosition = Vector3.Lerp(origLocalPosition, targetLocalPosition, percentage);
            if (ssh.IsDone())
            {
                isMoving = false;
            }
        }
    }
}
