/// <summary>
/// Colour scheme of a MassiveGuiAlert pop-up: green for success, orange for a warning, red for an
/// error.
/// </summary>
public enum AlertColor
{
    Green = 0,
    Orange = 1,
    Red = 2
}
