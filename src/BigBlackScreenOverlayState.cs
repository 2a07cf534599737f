/// <summary>
/// Direction of the BigBlackScreenOverlay fade: HidingOverlay fades it out, ShowingOverlay fades it
/// in.
/// </summary>
public enum BigBlackScreenOverlayState
{
    HidingOverlay = 0,
    ShowingOverlay = 1
}
