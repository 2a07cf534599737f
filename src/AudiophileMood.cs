/// <summary>
/// Mood of the Audiophile: Happy with music and sound effects on, Sad with only sound effects,
/// Depressed with both off.
/// </summary>
public enum AudiophileMood
{
    Happy = 0,
    Sad = 1,
    Depressed = 2
}
